namespace TPro3API.Objects
{
    /// <summary>
    /// Merchant processing account that payments are run against, known by name or ID.
    /// </summary>
    public sealed class Account : Related
    {
    }
}
