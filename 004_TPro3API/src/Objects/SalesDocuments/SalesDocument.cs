/*
 * Models a sales document: type, due date, customer, billing and shipping contacts, optional
 * original document, status, amounts, and nested line items and subtotals.
 */
using System;
using System.Collections.Generic;

namespace TPro3API.Objects.SalesDocuments
{
    public sealed class SalesDocument : Related
    {
        [XElement("salesdocumenttype")]
        public SalesDocumentType Type { get; set; }
        public DateTimeOffset DueOn { get; set; }
        public Customer Customer { get; set; }
        public Contact BillTo { get; set; }
        public Contact ShipTo { get; set; }
        public SalesDocument OriginalSalesDocument { get; set; }
        /// <summary>
        /// The original document can be given by object or by name alone.
        /// </summary>
        public string OriginalSalesDocumentName { get; set; }
        public Status? Status { get; set; }
        /// <summary>
        /// TotalAmount and AmountDue have private setters, so callers cannot set the totals.
        /// </summary>
        public Decimal TotalAmount { get; private set; }
        public Decimal AmountDue { get; private set; }
        public string ReferenceID { get; set; }
        public string ReceiptImage { get; set; } 
        public string Description { get; set; }
        [XArray(IsNested = true)]
        public List<LineItem> LineItems { get; set; }
        [XArray(IsNested = true)]
        public List<Subtotal> Subtotals { get; set; }
        /// <summary>
        /// Both lists start empty, so items and subtotals can be added without a null check.
        /// </summary>
        public SalesDocument()
        {
            LineItems = new List<LineItem>();
            Subtotals = new List<Subtotal>();
        }
    }
}
