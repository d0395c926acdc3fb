/*
 * Recurring-billing group with no members beyond those of Related.
 */
namespace TPro3API.Objects.Intacct
{
    public class IntacctRecurringBillingGroup : Related { }
}
