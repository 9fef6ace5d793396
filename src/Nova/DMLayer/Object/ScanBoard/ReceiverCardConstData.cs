/*
 * Holds a card's constant data, starting with an empty cabinet construction so that its module
 * list can be set directly.
 */
using Nova.DMLayer.Object.CabinetConstruction;

namespace Nova.DMLayer.Object.ScanBoard
{
    public class ReceiverCardConstData
    {
        public CabinetConstructionInfo CabinetConstructionInfo { get; set; } = new CabinetConstructionInfo();
    }
}
