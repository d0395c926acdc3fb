/*
 * Holds integer on-hand, on-order and on-hold counts for one item in one warehouse.
 */
namespace TPro3API.Objects.POS
{
    public sealed class PosInventory : Core
    {
        public PosItem PosItem { get; set; }
        public PosWarehouse PosWarehouse { get; set; }
        public Field<int> OnHand { get; set; }
        public Field<int> OnOrder { get; set; }
        public Field<int> OnHold { get; set; }

    }
}
