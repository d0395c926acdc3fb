/*
 * Sets receipt header, footer and logo text for one account.
 */
namespace TPro3API.Objects
{
    public class ReceiptConfig : Core
    {
        public Account Account { get; set; }
        public Field<string> Header { get; set; }
        public Field<string> Footer { get; set; }
        public Field<string> Logo { get; set; }
    }
}
