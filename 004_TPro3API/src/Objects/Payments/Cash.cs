/*
 * Cash payment method with one flag for payment on account.
 */
using TPro3API.Objects;

namespace TPro3API.Objects.Payments
{
    public sealed class Cash : IPaymentMethod
    {
        public Field<bool> OnAccount { get; set; }
    }
}
