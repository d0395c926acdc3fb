/*
 * Debit-card payment method holding an encrypted PIN, a cashback amount and an entry mode, all of
 * which callers can set but not read back. The nested TestCards class builds a new DebitCard from
 * fixed literals on every call, for swiped, keyed and encrypted entry. A caller can therefore
 * change one result without affecting the next call's result.
 */
using TPro3API.Objects.Payments.EntryModes;

namespace TPro3API.Objects.Payments
{
    public sealed class DebitCard : IPaymentMethod
    {
        public string EncryptedPin { private get; set; }
        /// <summary>
        /// A plain decimal, so it is 0 when not set.
        /// </summary>
        public decimal CashBackAmount { private get; set; }
        [XElement]
        public EntryMode EntryMode { private get; set; }

        /// <summary>
        /// Every factory uses the same EncryptedPin literal and passes its argument straight
        /// through as CashBackAmount, so calling one with no argument gives 0.
        /// </summary>
        public static class TestCards
        {

            /// <summary>
            /// Retrieves a swiped debit card with optional cashback amount.
            /// </summary>
            /// <param name="cashbackamount"></param>
            /// <returns></returns>
            public static DebitCard VI1119S(decimal cashbackamount = 0)
            {
                // Swiped entry carries only the raw TrackData string.
                return new DebitCard
                {
                    EncryptedPin = "623F36B53CC18393000000008F000021",
                    CashBackAmount = cashbackamount,
                    EntryMode = new Swiped
                    {
                        TrackData  = "%B4217651111111119^FDCS/TEST CHECK CARD^25121011234567   440?;4217651111111119=25121011234567440?"
                    }
                };
            }

            /// <summary>
            /// Retrieves a debit card with optional cashback amount.
            /// </summary>
            /// <param name="cashback"></param>
            /// <returns></returns>
            public static DebitCard VI1119K(decimal cashback = 0)
            {
                // Keyed entry; unlike the EBT keyed card, this one also sets CardPresent to true.
                return new DebitCard
                {
                    EncryptedPin = "623F36B53CC18393000000008F000021",
                    CashBackAmount = cashback,
                    EntryMode = new Keyed
                    {
                        CardHolderNumber = "4217651111111119",
                        ExpiresMonth = "12",
                        ExpiresYear = "2025",
                        CardHolderName = "Visa Debit Card",
                        CardPresent = true,
                        Cvv = "999"
                    }
                };
            }

            /// <summary>
            /// Returns a test card for Debit. KSN = 9012140B0388870001C2 
            /// </summary>
            /// <param name="cashback"></param>
            /// <returns></returns>
            public static DebitCard DEBIT1234E(decimal cashback = 0)
            {
                // Uses the Centurion encryption type; Track1 is left empty and only Track2 carries
                // data.
                return new DebitCard
                {
                    EncryptedPin = "623F36B53CC18393000000008F000021",
                    CashBackAmount = cashback,
                    EntryMode = new Encrypted
                    {
                        Encryption = EncryptionType.Centurion,
                        Ksn = "9012140B0388870001C2",
                        Track1 = "",
                        Track2 = "CBF71FF02303E0D361962C9E6EE155697CD29244A9ADC7C22A355D7A7967F4F5772A092D31E314AC"
                    }
                };
            }

        /// <summary>
        /// Returns a test card for Debit. KSN = 9012140B0388870001C3
        /// </summary>
        /// <param name="cashback"></param>
        /// <returns></returns>
            public static DebitCard DEBIT3211E(decimal cashback = 0)
            {
                // Same shape as DEBIT1234E; only Ksn and Track2 differ.
                return new DebitCard
                {
                    EncryptedPin = "623F36B53CC18393000000008F000021",
                    CashBackAmount = cashback,
                    EntryMode = new Encrypted
                    {
                        Encryption = EncryptionType.Centurion,
                        Ksn = "9012140B0388870001C3",
                        Track1 = "",
                        Track2 = "C22CEA8B8BB73A701239C47E158E427CDA62169D4761B433277EF4ACF1E6CDA7C9F2910432510F7A"
                    }
                };
            }
        }
    }

}
