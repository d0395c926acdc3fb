/*
 * Login variant carrying a session id, an email and a password, all write-only to callers.
 */
namespace TPro3API.Authentication
{
    public sealed class Intacct : Login
    { 
        public string SessionId { private get; set; }
        public string EmailAddress { private get; set; }
        public string Password { private get; set; }
    }
}
