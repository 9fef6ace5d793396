/*
 * Holds a cabinet's array of modules, which stays null until it is assigned.
 */
namespace Nova.DMLayer.Object.CabinetConstruction
{
    public class CabinetConstructionInfo
    {
        public ModuleInfo[] ModuleInfos { get; set; }
    }
}
