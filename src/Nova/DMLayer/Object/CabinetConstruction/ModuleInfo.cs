/*
 * Describes a module as an array of its groups, each with a connector and a data group.
 */
namespace Nova.DMLayer.Object.CabinetConstruction
{
    public class ModuleInfo
    {
        public ModuleGroupInfo[] ModuleGroupInfoArr { get; set; }
    }
}
