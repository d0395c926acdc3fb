/*
 * Recurring-billing definition with a query, frequency, interval, process time, next run time,
 * preview flag, status and group. Frequency, Status and ProcessNextOn are nullable, so they stay
 * null unless set. The group is tagged with element name "intacctrbgroup".
 */
namespace TPro3API.Objects.Intacct
{
    public class IntacctRecurringBilling : Related
    {
        public Field<string> Query { get; set; }
        public FrequencyType? Frequency { get; set; }
        public Field<int> Interval { get; set; }
        public Field<decimal> ProcessTime { get; set; }
        public System.DateTimeOffset? ProcessNextOn { get; set; }
        public Field<bool> IsPreview { get; set; }
        public Status? Status { get; set; }
        [XElement("intacctrbgroup")]
        public IntacctRecurringBillingGroup RecurringBillingGroup { get; set; }
    }
}
