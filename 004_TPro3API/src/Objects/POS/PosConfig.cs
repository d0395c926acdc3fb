/*
 * Ties a gateway to a default customer and a cash account.
 */
namespace TPro3API.Objects.POS
{
    public class PosConfig : Core
    {
        public Gateway Gateway { get; set; }
        public Customer DefaultCustomer { get; set; }
        public Account CashAccount { get; set; }
    }
}
