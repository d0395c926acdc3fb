/*
 * Login variant holding a session id, email, password, entity and URL, each settable by callers
 * but readable only inside the class.
 */
namespace TPro3API.Authentication
{
    public sealed class Salesforce : Login
    {
        public string SessionId { private get; set; }
        public string EmailAddress { private get; set; }
        public string Password { private get; set; }
        public string Entity { private get; set; }
        public string Url { private get; set; }
    }
}
