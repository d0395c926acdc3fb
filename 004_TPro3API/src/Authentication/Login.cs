/*
 * Base for logins; its internal constructor limits subclasses to this assembly, and Application
 * and Version are readable only by subclasses.
 */
namespace TPro3API.Authentication
{
    public abstract class Login : IAuthentication
    {
        internal Login() { }
        public string Application { protected get; set; }
        public string Version { protected get; set; }
    }
}
