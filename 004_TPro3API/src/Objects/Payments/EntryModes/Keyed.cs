/*
 * Entry mode for manually entered card details. The card number and holder name can be read back,
 * while the expiry, CVV, CVV type and card-present flag are write-only. The SuppressMessage
 * attributes silence the analyzer rule on uncalled private code, which those private getters would
 * otherwise trigger.
 */
using System.Diagnostics.CodeAnalysis;

namespace TPro3API.Objects.Payments.EntryModes
{
    public sealed class Keyed : EntryMode
    {
        public string CardHolderNumber { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string ExpiresMonth { private get; set; }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string ExpiresYear { private get; set; }
        public string CardHolderName { get; set; }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string Cvv { private get; set; }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public CvvType? CvvType { private get; set; }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Field<bool> CardPresent { private get; set; }
    }
}
