namespace TPro3API.Objects.Payments
{
    /// <summary>
    /// A way to pay that a transaction or stored account carries.
    /// </summary>
    public interface IPaymentMethod
    {
    }
}
