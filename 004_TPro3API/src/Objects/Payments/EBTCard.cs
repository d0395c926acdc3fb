/*
 * EBT payment method with a PIN, a cashback amount, an optional EBT account type, an FCSID, a
 * voucher serial number and approval code, and an entry mode, each settable but not readable by
 * callers. TestCards builds new keyed and swiped instances from the same card number, PIN and
 * track literals that DebitCard.TestCards uses. The test cards leave the voucher, FCSID and
 * account fields null.
 */
using System;
using TPro3API.Objects.Payments.EntryModes;

namespace TPro3API.Objects.Payments
{
    public sealed class EBTCard : IPaymentMethod
    {
        public string EncryptedPin { private get; set; }
        public decimal CashBackAmount { private get; set; }
        /// <summary>
        /// Nullable, so it stays null unless set; tagged with element name "ebtaccount".
        /// </summary>
        [XElement("ebtaccount")]
        public EBTAccountType? EBTAccount { private get; set; }
        public string FCSID { private get; set; }
        public string VoucherSerialNumber { private get; set; }
        public string VoucherApprovalCode { private get; set; }
        [XElement]
        public EntryMode EntryMode { private get; set; }
        /// <summary>
        /// Each member builds a new object on every call.
        /// </summary>
        public static class TestCards
        {
            /// <summary>
            /// Returns the keyed EBT debit card. 
            /// </summary>
            /// <returns></returns>
            public static EBTCard Randomize
            {
                // Always returns the keyed card with zero cashback.
                get
                {
                    return VI1119K();
                }
            }

            /// <summary>
            /// Returns an EBT Keyed debit card with optional cashback amount.
            /// </summary>
            /// <param name="cashback"></param>
            /// <returns></returns>
            public static EBTCard VI1119K(decimal cashback = 0)
            {
                // Unlike DebitCard's keyed card, this one leaves CardPresent unset.
                return new EBTCard
                {                                   
                    EncryptedPin = "623F36B53CC18393000000008F000021",
                    CashBackAmount = cashback,
                    EntryMode = new Keyed
                    {
                        CardHolderNumber = "4217651111111119",
                        ExpiresMonth = "12",
                        ExpiresYear = "2025",                        
                        CardHolderName = "EBT Debit Card",
                        Cvv = "999"
                    }
                };
            }

            /// <summary>
            /// Returns an EBT Swiped debit card with optional cashback amount.
            /// </summary>
            /// <param name="cashbackamount"></param>
            /// <returns></returns>
            public static EBTCard VI1119S(decimal cashbackamount = 0)
            {
                // Matches DebitCard.TestCards.VI1119S apart from the returned type.
                return new EBTCard
                {
                    EncryptedPin = "623F36B53CC18393000000008F000021",
                    CashBackAmount = cashbackamount,
                    EntryMode = new Swiped
                    {
                        TrackData = "%B4217651111111119^FDCS/TEST CHECK CARD^25121011234567   440?;4217651111111119=25121011234567440?"
                    }
                };
            }
        }
    }
}
