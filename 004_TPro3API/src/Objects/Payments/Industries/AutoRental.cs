using System;

namespace TPro3API.Objects.Payments.Industries
{
    /// <summary>
    /// AutoRental industry data.
    /// </summary>
    public sealed class AutoRental : IIndustry
    {
        /// <summary>
        /// The checkin date.
        /// </summary>
        public DateTime? CheckInDate { get; set; }
        /// <summary>
        /// The checkout date.
        /// </summary>
        public DateTime? CheckOutDate { get; set; }
    }
}
