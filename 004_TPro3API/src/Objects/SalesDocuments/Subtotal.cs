/*
 * One subtotal on a sales document: its type, amount and percentage; both types are written with
 * full namespaces.
 */
namespace TPro3API.Objects.SalesDocuments
{
    public class Subtotal : Related
    {
        public TPro3API.Objects.SalesDocuments.SalesDocument SalesDocument { get; set; }
        [XElement("subtotaltype")]
        public TPro3API.Objects.SalesDocuments.SubtotalType Type { get; set; }
        public Field<decimal> Amount { get; set; }
        public Field<decimal> Percentage { get; set; }
    }
}
