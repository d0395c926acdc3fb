/*
 * Authentication by an existing session id, held in the readable and writable Id.
 */
namespace TPro3API.Authentication
{
    public sealed class SessionId : IAuthentication
    {
        public string Id { get; set; }
    }
}
