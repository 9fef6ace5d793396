/*
 * Pairs a module group's connector index with its data group number in the cabinet.
 */
namespace Nova.DMLayer.Object.CabinetConstruction
{
    public class ModuleGroupInfo
    {
        public int ConnectIndex { get; set; }
        public int DataGroupInCabinet { get; set; }
    }
}
