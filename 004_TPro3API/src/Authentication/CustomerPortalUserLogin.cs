/*
 * Customer-portal sign-in credentials; callers can read back only EmailAddress, while Gateway,
 * CustomerPortal and Password are write-only.
 */
namespace TPro3API.Authentication
{
    public class CustomerPortalUserLogin : IAuthentication
    {
        public string Gateway { private get; set; }
        public string CustomerPortal { private get; set; }
        public string EmailAddress { get; set; }
        public string Password { private get; set; }
    }
}
