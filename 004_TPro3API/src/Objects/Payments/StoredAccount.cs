/*
 * Saved payment account tied to a customer and a contact, with a name, display name, default flag,
 * expiry and an optional type tagged "storedaccounttype". AccountHolder and Hash have private
 * setters, so callers can only read them. The wrapped Account, which can be any IPaymentMethod,
 * can be set but not read.
 */
using System;

namespace TPro3API.Objects.Payments
{
    public sealed class StoredAccount : Core, IPaymentMethod
    {
        public Field<string> Name { get; set; }
        public Field<string> DisplayName { get; set; }
        public Field<string> AccountHolder { get; private set; }
        public Customer Customer { get; set; }
        public Contact Contact { get; set; }
        public Field<bool> IsDefault { get; set; }
        public Field<string> Hash { get; private set; }
        public Field<DateTime> ExpiresOn { get; set; }
        [XElement("storedaccounttype")]
        public StoredAccountType? Type { get; set; }
        [XElement]
        public IPaymentMethod Account { private get; set; }
    }
}
