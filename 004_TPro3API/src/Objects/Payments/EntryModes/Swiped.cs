/*
 * Entry mode holding raw track data, write-only to callers, with the uncalled-private-code warning
 * suppressed.
 */
using System.Diagnostics.CodeAnalysis;

namespace TPro3API.Objects.Payments.EntryModes
{
    public sealed class Swiped : EntryMode
    {
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string TrackData { private get; set; }
    }
}
