namespace TPro3API
{
    /// <summary>
    /// A Field of any value type, for code that handles fields without knowing T.
    /// </summary>
    public interface IField
    {
        object Value { get; }
        string FieldExpression { get; }
    }

    /// <summary>
    /// A value sent to or read from the service, or instead a field expression such as
    /// "{!customer.name!}" that the service resolves. Plain values convert to and from a Field, so
    /// properties can be set and read as the value itself.
    /// </summary>
    public class Field<T> : IField
    {
        public T Value { get; set; }

        /// <summary>
        /// When set, it is sent in place of Value.
        /// </summary>
        public string FieldExpression { get; set; }

        object IField.Value { get { return Value; } }

        public static implicit operator Field<T>(T value)
        {
            return new Field<T> { Value = value };
        }

        /// <summary>
        /// A missing Field reads as default(T).
        /// </summary>
        public static implicit operator T(Field<T> field)
        {
            return ReferenceEquals(field, null) ? default(T) : field.Value;
        }

        /// <summary>
        /// The field expression when there is one, else the value as the XML carries it.
        /// </summary>
        public override string ToString()
        {
            return FieldExpression ?? XSerializer.Format(Value);
        }
    }

    /// <summary>
    /// A reference to a field of another object in the same request.
    /// </summary>
    public interface IRefField
    {
        string Expression { get; }
    }

    /// <summary>
    /// A Field whose value is a reference, such as "{!cust.billcountry!}", built by
    /// ClassExtensions.RefField.
    /// </summary>
    public sealed class RefField<T> : Field<T>, IRefField
    {
        public string Expression
        {
            get { return FieldExpression; }
            set { FieldExpression = value; }
        }
    }
}
