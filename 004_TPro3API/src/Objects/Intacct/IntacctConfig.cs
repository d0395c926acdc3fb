/*
 * Per-gateway settings record with a company id, XML user credentials, an administrator email and
 * a last-sync time, which is a non-nullable DateTimeOffset.
 */
namespace TPro3API.Objects.Intacct
{
    public sealed class IntacctConfig : Core
    {
        public Gateway Gateway { get; set; }
        public string CompanyId { get; set; }
        public string XmlUser { get; set; }
        public string XmlUserPassword { get; set; }
        public string AdministratorEmail { get; set; }
        public System.DateTimeOffset LastSyncedOn { get; set; }
    }
}
