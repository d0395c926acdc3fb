/*
 * Maps one field for sync. It holds an IntacctField name, a table, a field, up to two related
 * fields and a static value, scoped by gateway and sync configuration.
 */
using TPro3API.Objects.Definition;

namespace TPro3API.Objects.Intacct
{
    public sealed class IntacctSyncField : Core
    {
        public Gateway Gateway { get; set; }
        public string IntacctField { get; set; }
        public IntacctSyncConfig IntacctSyncConfig { get; set; }
        public TableObject TableObject { get; set; }
        public FieldObject Tpro3Field { get; set; }
        public FieldObject Tpro3RelatedField { get; set; }
        public FieldObject Tpro3RelatedField2 { get; set; }
        public string StaticValue { get; set; }
    }
}
