/*
 * Industry data with an optional tip, which is null after the parameterless constructor and set by
 * the other one.
 */
namespace TPro3API.Objects.Payments.Industries
{
    public sealed class Restaurant : IIndustry
    {
        public decimal? Tip { get; set; }

        public Restaurant() { }

        public Restaurant(decimal tip)
        {
            Tip = tip;
        }
    }
}
