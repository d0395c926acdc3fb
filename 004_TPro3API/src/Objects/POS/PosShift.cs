/*
 * Tracks one shift on a PosDevice: opening and closing amounts and an open flag.
 */
namespace TPro3API.Objects.POS
{
    public class PosShift : Core
    {
        public Gateway Gateway { get; set; }
        public PosDevice PosDevice { get; set; }
        public Field<decimal> OpeningAmount { get; set; }
        public Field<decimal> ClosingAmount { get; set; }
        public Field<bool> IsOpen { get; set; }
    }
}
