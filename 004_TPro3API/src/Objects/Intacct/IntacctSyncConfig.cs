/*
 * Sync configuration linking a gateway, an IntacctConfig and an IntacctSync to a sales-document
 * type and a transaction-type string.
 */
using TPro3API.Objects.SalesDocuments;

namespace TPro3API.Objects.Intacct
{
    public sealed class IntacctSyncConfig : Core
    {
        public Gateway Gateway { get; set; }
        public IntacctConfig IntacctConfig { get; set; }
        public IntacctSync IntacctSync { get; set; }
        public SalesDocumentType SalesDocumentType { get; set; }
        public string TransactionType { get; set; }
    }
}
