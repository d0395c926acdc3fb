namespace TPro3API.Objects
{
    /// <summary>
    /// Named kind of processing account.
    /// </summary>
    public sealed class AccountType : Related
    {
    }
}
