namespace TPro3API.Authentication
{
    /// <summary>
    /// A login sent with each request.
    /// </summary>
    public interface IAuthentication
    {
    }
}
