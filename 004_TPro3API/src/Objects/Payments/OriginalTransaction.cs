/*
 * Payment method that refers to an earlier transaction through a write-only Guid field.
 */
using TPro3API.Objects;

namespace TPro3API.Objects.Payments
{
    public sealed class OriginalTransaction : IPaymentMethod
    {
        public Field<System.Guid> ID { private get; set; }
    }
}
