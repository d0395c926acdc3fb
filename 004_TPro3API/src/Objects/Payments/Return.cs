/*
 * Generic wrapper pairing an original transaction with a payment of type TPayment. Both getters
 * are internal, and the class is tagged [XIgnore].
 */
namespace TPro3API.Objects.Payments
{
    [XIgnore]
    public sealed class Return<TPayment> : IPaymentMethod where TPayment : IPaymentMethod
    {
        public OriginalTransaction OriginalTransaction
        {
            internal get; set;
        }

        [XElement]
        public TPayment Payment
        {
            internal get; set;
        }
    }
}
