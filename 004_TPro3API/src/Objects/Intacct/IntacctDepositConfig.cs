/*
 * Links a gateway, an account and an IntacctConfig to deposit settings: an ACH template id, a
 * customer-portal config id, a bank account id and an entity location.
 */
namespace TPro3API.Objects.Intacct
{
    public sealed class IntacctDepositConfig : Core
    {
        public Gateway Gateway { get; set; }
        public Account Account { get; set; }
        public Field<int> AchTemplateID { get; set; }
        public Field<int> CustomerPortalConfigID { get; set; }
        public string BankAccountID { get; set; }
        public string EntityLocation { get; set; }
        public IntacctConfig IntacctConfig { get; set; }
    }
}
