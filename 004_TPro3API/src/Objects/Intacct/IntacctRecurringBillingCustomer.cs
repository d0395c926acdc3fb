/*
 * Pairs a customer with a recurring-billing group, which is tagged with element name
 * "intacctrbgroup".
 */
namespace TPro3API.Objects.Intacct
{
    public class IntacctRecurringBillingCustomer : Core
    {
        [XElement("intacctrbgroup")]
        public IntacctRecurringBillingGroup RecurringBillingGroup { get; set; }
        public Customer Customer { get; set; }
    }
}
