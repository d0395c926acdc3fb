/*
 * Login variant with gateway, email, password and entity, all readable and writable by callers.
 */
namespace TPro3API.Authentication
{
    public sealed class User : Login
    {
        public string Gateway { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public string Entity { get; set; }
    }
}
