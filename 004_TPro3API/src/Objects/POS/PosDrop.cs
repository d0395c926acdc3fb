/*
 * Records a decimal Amount against one PosShift, under a gateway.
 */
namespace TPro3API.Objects.POS
{
    public class PosDrop : Core
    {
        public Gateway Gateway { get; set; }
        public PosShift PosShift { get; set; }
        public Field<decimal> Amount { get; set; }
    }
}
