namespace TPro3API.Objects.Payments.Industries
{
    /// <summary>
    /// Industry data sent with a transaction.
    /// </summary>
    public interface IIndustry
    {
    }
}
