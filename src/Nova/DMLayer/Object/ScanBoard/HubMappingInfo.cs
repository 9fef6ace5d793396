/*
 * One hub mapping entry: its connector index, its original and current addresses, and whether its
 * address is shown.
 */
namespace Nova.DMLayer.Object.ScanBoard
{
    public class HubMappingInfo
    {
        public int JXIndex { get; set; }
        public int OriginalAddress { get; set; }
        public int CurrentAddress { get; set; }
        public bool IsShowAddress { get; set; }
    }
}
