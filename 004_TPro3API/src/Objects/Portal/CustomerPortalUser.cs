/*
 * Links a User and a Customer to one CustomerPortal under a gateway.
 */
namespace TPro3API.Objects.Portal
{
    public class CustomerPortalUser : Core
    {
        public Gateway Gateway { get; set; }
        public CustomerPortal CustomerPortal { get; set; }
        public Customer Customer { get; set; }
        public User User { get; set; }
    }
}
