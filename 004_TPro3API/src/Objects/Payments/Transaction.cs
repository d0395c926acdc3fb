/*
 * Payment transaction record linking a gateway, account, sales document, customer, contact and
 * batch, with an amount and descriptive fields. Properties with private setters, such as the
 * state, approval flags, responses, hash, card type and process type, can be read but not set by
 * callers. Amount, Type, Signature, ReferenceID, the Field-wrapped text fields and Industry are
 * settable, and the payment method itself is write-only.
 */
using TPro3API.Objects.Payments.Industries;
using TPro3API.Objects.SalesDocuments;

namespace TPro3API.Objects.Payments
{
    public sealed class Transaction : Core
    {
        public Gateway Gateway { get; set; }
        public Account Account { get; set; }
        public SalesDocument SalesDocument { get; set; }
        public Customer Customer { get; set; }
        public Contact Contact { get; set; }
        public Batch Batch { get; set; }
        
        public Field<decimal> Amount { get; set; }
        public Field<string> SalesDocumentName { get; set; }
        public Field<string> CustomerNumber { get; set; }
        public Field<string> AuthorizationCode { get; set; }
        public Field<string> Description { get; set; }
        public Field<string> TransactionIdentifier { get; set; }
        public string Application { get; private set; }
        [XElement("entrymode")]
        public EntryMethod EntryMode { get; private set; }
        public string Hash { get; private set; }
        public string ReferenceID { get; set; }
        public CardType? CardType { get; private set; }
        public ProcessType? ProcessType { get; private set; }
        [XElement("transactionstate")]
        public TransactionState? State { get; private set; }
        public string TransactionResponse { get; private set; }
        public string Signature { get; set; }
        public string AvsResponse { get; private set; }
        [XElement("transactiontype")]
        public TransactionType? Type { get; set; }
        public string AccountHolder { get; private set; }
        public string CvvResponse { get; private set; }
        public Field<bool> IsApproved { get; private set; }
        public Field<bool> IsOpen { get; private set; }
        public string PinPadResponseMsg { get; private set; }
        public string AuthorizationResponse { get; private set; }
        [XElement]
        public IPaymentMethod Payment { private get; set; }
        public string RequiredReceiptData { get; private set; }
        [XElement]
        public IIndustry Industry { get; set; }
    }
}
