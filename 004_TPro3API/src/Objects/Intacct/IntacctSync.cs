/*
 * Sync record tying a gateway and an IntacctConfig to an entity and an optional last-sync time.
 */
namespace TPro3API.Objects.Intacct
{
    public class IntacctSync : Core
    {
        public Gateway Gateway { get; set; }
        public IntacctConfig IntacctConfig { get; set; }
        public string Entity { get; set; }
        public System.DateTimeOffset? LastSyncedOn { get; set; }
    }
}
