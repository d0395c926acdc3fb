/*
 * Named, described subtotal setting for a gateway and an IntacctConfig, with a non-nullable
 * IsRequired flag.
 */
namespace TPro3API.Objects.Intacct
{
    public class IntacctSyncSubtotalConfig : Core
    {
        public Gateway Gateway { get; set; }
        public IntacctConfig IntacctConfig { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsRequired { get; set; }
    }
}
