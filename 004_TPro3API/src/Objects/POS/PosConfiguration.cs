/*
 * Named POS settings for a gateway: flags for tax, discount, returns, split payments, remote
 * warehouse lookup and syncing all items, plus a stock warehouse, tax percent, offline maximum
 * amount, default customer and receipt sender.
 */
namespace TPro3API.Objects.POS
{
    public class PosConfiguration : Related
    {
        public Gateway Gateway { get; set; }
        public Field<bool> EnableTax { get; set; }
        public Field<bool> EnableDiscount { get; set; }
        public Field<bool> EnableReturn { get; set; }
        public Field<bool> EnableSplitPayments { get; set; }
        public Field<bool> EnableRemoteWarehouseLookup { get; set; }
        public Field<bool> SyncAllItems { get; set; }
        public PosWarehouse InventoryWarehouse { get; set; }
        public Field<decimal> TaxPercent { get; set; }
        /// <summary>
        /// Three separate Account references: cash, credit and AccountAccount.
        /// </summary>
        public Account CashAccount { get; set; }
        public Account CreditAccount { get; set; }
        public Account AccountAccount { get; set; }
        public Field<decimal> OfflineMaxAmount { get; set; }
        public Customer DefaultCustomer { get; set; }
        public Field<string> ReceiptSenderName { get; set; }
        public Field<string> ReceiptSenderEmail { get; set; }
    }
}
