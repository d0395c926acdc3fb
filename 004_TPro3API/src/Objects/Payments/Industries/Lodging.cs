/*
 * Industry data with optional check-in and check-out dates.
 */
using System;

namespace TPro3API.Objects.Payments.Industries
{
    public sealed class Lodging : IIndustry
    {
        public DateTime? CheckInDate { get; set; }
        public DateTime? CheckOutDate { get; set; }
    }
}
