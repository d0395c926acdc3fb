/*
 * Pairs a table and field with a referenced table and field, plus an optional join type.
 */
namespace TPro3API.Objects.Definition
{
    public class Relationship : Related
    {
        public TableObject Table { get; set; }
        public FieldObject Field { get; set; }
        public TableObject ReferencedTable { get; set; }
        public FieldObject ReferencedField { get; set; }
        public JoinType? Join { get; set; }
    }
}
