/*
 * Gift card payment method holding track data and account number strings plus an Encrypted block.
 */
using TPro3API.Objects.Payments.EntryModes;

namespace TPro3API.Objects.Payments
{
    public class GiftCard : IPaymentMethod
    {
        public string TrackData { get; set; }
        public string AccountNumber { get; set; }
        public Encrypted Encrypted { get; set; }
    }
}
