/*
 * Records a settled transaction: account, sales document, customer, contact, amount and
 * identifiers, plus result fields such as card type, process type, state, AVS and CVV responses
 * and approval. The result fields have private setters, so callers fill only the other ones.
 */
using System;

namespace TPro3API.Objects
{
    public sealed class SettledTransactions : Core
    {
        public Account Account { get; set; }
        public SalesDocuments.SalesDocument SalesDocument { get; set; }
        public Customer Customer { get; set; }
        public Contact Contact { get; set; }
        public Field<decimal> Amount { get; set; }
        public Field<string> SalesDocumentName { get; set; }
        public Field<string> CustomerNumber { get; set; }
        public Field<string> AuthorizationCode { get; set; }
        public Field<string> Description { get; set; }
        public Field<string> TransactionIdentifier { get; set; }
        public string ReferenceID { get; set; }
        public String Signature { get; set; }
        public String Hash { get; private set; }
        /// <summary>
        /// Type and State carry the XElement names transactiontype and transactionstate.
        /// </summary>
        [XElement("transactiontype")]
        public TransactionType? Type { get; set; }
        public CardType? CardType { get; private set; }
        public ProcessType? ProcessType { get; private set; }
        [XElement("transactionstate")]
        public TransactionState? State { get; private set; }
        public string AvsResponse { get; private set; }
        public string AccountHolder { get; private set; }
        public string CvvResponse { get; private set; }
        /// <summary>
        /// IsApproved is an integer field, not a bool.
        /// </summary>
        public Field<int> IsApproved { get; private set; }
        public string PinPadResponseMsg { get; private set; }
        public string AuthorizationResponse { get; private set; }
        /// <summary>
        /// Typed by the IIndustry interface, so any implementing industry object can be assigned.
        /// </summary>
        [XElement]
        public Payments.Industries.IIndustry Industry { get; set; }
        public string RequiredReceiptData { get; private set; }    
    }
}
