/*
 * Describes a trigger on the table named after T, given as delegates and expression trees rather
 * than text. Each read of the derived string properties rebuilds them from those sources, through
 * ExpressionParser or by invoking BodyExpression and serializing its result with XSerializer. Each
 * of them is null while its source is unset.
 */
using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using TPro3API.Functions;

namespace TPro3API.Objects.Definition
{
    public sealed class Trigger<T> : Related, IRefContainer<T> where T : RefObject
    {
        /// <summary>
        /// For T named Customer this gives customer.
        /// </summary>
        internal string TableObject { get { return typeof(T).Name.ToLower(); } }

        internal string FieldObject
        {
            get
            {
                return FieldExpression != null ? ExpressionParser.GetField(FieldExpression.Body) : null;
            }
        }

        internal string Body
        {
            get
            {
                return BodyExpression != null ? XSerializer.Serialize(BodyExpression.Invoke(this)).ToString() : null;
            }
        }

        internal string Validation
        {
            get
            {
                return ValidationExpression != null ? ExpressionParser.Parse(ValidationExpression.Body) : null;
            }
        }

        public string FieldUpdate
        {
            // Example: parsed text a = 'x y' becomes a='x y', because a space is kept only when an
            // odd number of quotes follows it.
            get
            {
                // Spaces are removed from the parsed text, except inside quoted literals.
                return FieldUpdateExpression != null ? Regex.Replace(ExpressionParser.Parse(FieldUpdateExpression.Body,false), " (?=([^']*'[^']*')*[^']*$)", "") : null;
            }
        }

        public Field<string> ErrorMessage { get; set; }
        public Field<bool> IsOffline { get; set; }
        public Status? Status { get; set; }
        public TriggerActivation? ActivationMethod { get; set; }

        /// <summary>
        /// The four source properties have private getters, so outside code assigns them and reads
        /// only the derived strings.
        /// </summary>
        [XIgnore]
        public Func<Trigger<T>, IFunction> BodyExpression { private get; set; }
        [XIgnore]
        public Expression<Func<T, Object>> FieldExpression { private get; set; }
        [XIgnore]
        public Expression<Func<T, bool>> FieldUpdateExpression { private get; set; }
        [XIgnore]
        public Expression<Func<T, bool>> ValidationExpression { private get; set; }
    }
}
