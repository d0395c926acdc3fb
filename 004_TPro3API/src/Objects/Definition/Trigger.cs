/*
 * A stored trigger definition: the table and field it targets, body, validation, field update and
 * error text, an offline flag, status and activation method.
 */
namespace TPro3API.Objects.Definition
{
    public sealed class Trigger : Related
    {

        /// <summary>
        /// Gateway has an internal setter, so only code in this assembly can assign it.
        /// </summary>
        public Gateway Gateway { get; internal set; }
        public TableObject TableObject { get; set; }
        public FieldObject FieldObject { get; set; }
        public Field<string> Body { get; set; }
        public Field<string> Validation { get; set; }
        public Field<string> FieldUpdate { get; set; }
        public Field<string> ErrorMessage { get; set; }
        public Field<bool> IsOffline { get; set; }
        public Status? Status { get; set; }
        public TriggerActivation? ActivationMethod { get; set; }

    }
}
