/*
 * Bundles a receiver card's constant cabinet layout with its variable data. Both parts are created
 * empty along with the card.
 */
namespace Nova.DMLayer.Object.ScanBoard
{
    public class ReceiverCard
    {
        public ReceiverCardConstData ConstData { get; set; } = new ReceiverCardConstData();
        public ReceiverCardVarData VarData { get; set; } = new ReceiverCardVarData();
    }
}
