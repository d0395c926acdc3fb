/*
 * Defines a numbering sequence on a field: prefix, format, start value, step and current value;
 * NextValue has a private setter, so callers only read it.
 */
namespace TPro3API.Objects.Definition
{
    public sealed class Sequence : Related
    {
        public FieldObject FieldObject { get; set; }
        public Field<string> Prefix { get; set; }
        public Field<string> Format { get; set; }
        public Field<int> StartOn { get; set; }
        public Field<int> IncrementBy { get; set; }
        public Field<int> Value { get; set; }
        public Field<string> NextValue { get; private set; }
    }
}
