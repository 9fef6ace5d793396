/*
 * Holds a card's computed hub mapping entries. The list stays null until a mapping fills it.
 */
using System.Collections.Generic;

namespace Nova.DMLayer.Object.ScanBoard
{
    public class ReceiverCardVarData
    {
        public List<HubMappingInfo> HubMappingInfos { get; set; }
    }
}
