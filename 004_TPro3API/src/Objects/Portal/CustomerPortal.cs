/*
 * Named customer portal for a gateway, with logo, own CSS and external CSS strings.
 */
namespace TPro3API.Objects.Portal
{
    public class CustomerPortal : Related
    {
        public Gateway Gateway { get; set; }
        public string Logo { get; set; }
        public string Css { get; set; }
        public string ExternalCss { get; set; }
    }
}
