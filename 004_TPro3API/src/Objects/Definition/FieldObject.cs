/*
 * A table field's definition: its owning table and gateway, optional type, label, name, flags and
 * a plain-string default value.
 */
namespace TPro3API.Objects.Definition
{
    public sealed class FieldObject : Related
    {

        /// <summary>
        /// Gateway and IsCustom have protected setters, which in a sealed class only this class
        /// itself can use.
        /// </summary>
        public Gateway Gateway { get; protected set; }
        public TableObject TableObject { get; set; }
        public FieldType? Type { get; set; }
        public Field<string> FieldLabel { get; set; }
        public Field<string> FieldName { get; set; }
        public Field<bool> IsReadOnly { get; set; }
        public Field<bool> IsRequired { get; set; }
        public Field<bool> IsCustom { get; protected set; }
        public string DefaultValue { get; set; }
    }
}
