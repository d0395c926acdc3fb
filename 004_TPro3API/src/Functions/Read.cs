/*
 * Defines two read functions. The plain Read takes its object name, fields, query, grouping,
 * ordering and gateway as strings. Read<T> derives those strings from its type argument and from
 * lambdas: its public [XIgnore] properties hold the lambdas and the gateway list, and its tagged
 * properties compute text from them on every read. An optional nested function comes from a
 * callback that receives the read itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace TPro3API.Functions
{
    public sealed class Read : RefObject, IFunction
    {
        [XElement]
        public IFunction InnerFunction { internal get; set; }

        [XAttribute]
        public string Object { internal get; set; }

        [XAttribute]
        public string Fields { internal get; set; }

        [XAttribute]
        public string Query { internal get; set; }

        [XAttribute]
        public string GroupBy { internal get; set; }

        [XAttribute]
        public string OrderBy { internal get; set; }

        [XAttribute]
        public string Gateway { internal get; set; }
    }

    public sealed class Read<T> : RefObject, IFunction, IRefContainer<T> where T : RefObject
    {
        [XAttribute]
        internal string Object
        {
            get
            {
                // Uses the Name of an XElement attribute on T when there is one, else T's type
                // name lower-cased; a T named Account without the attribute gives "account".
                var xElement = typeof (T).GetTypeInfo().GetCustomAttribute<XElementAttribute>();
                return xElement == null ? typeof (T).Name.ToLower() : xElement.Name;
            }
        }

        [XAttribute]
        internal string Fields
        {
            // FieldsExpression must be set before this is read, because a null lambda makes .Body
            // throw.
            get { return ExpressionParser.GetFields(FieldsExpression.Body); }
        }

        [XAttribute]
        internal string Query
        {
            get
            {
                return QueryExpression == null
                    ? null
                    : ExpressionParser.Parse(QueryExpression.Body);
            }
        }

        [XAttribute]
        public string OrderBy { internal get; set; }

        [XAttribute]
        public string Gateway
        {
            get
            {
                // Seeds with an empty string and prefixes each entry with a comma, then drops the
                // first character: ["a","b"] gives ",a,b" and then "a,b", and an empty list gives
                // null. Gateways must not be null, since Aggregate throws on a null source.
                return Gateways.Aggregate("", (s, s1) => string.Format("{0},{1}", s, s1),
                    s => string.IsNullOrWhiteSpace(s) ? null : s.Substring(1));
            }
        }

        [XIgnore]
        public List<string> Gateways { get; set; }

        [XAttribute]
        public string GroupBy
        {
            get
            {
                return GroupByExpression == null ? null : ExpressionParser.GetFields(GroupByExpression.Body);
            }
        }

        [XElement]
        internal IFunction InnerFunction
        {
            // Calls the callback anew on every read, passing this Read, and returns null when no
            // callback is set.
            get { return InnerFunctionExpression?.Invoke(this); }
        }

        [XIgnore]
        public Expression<Func<T, object[]>> FieldsExpression { private get; set; }

        [XIgnore]
        public Expression<Func<T, bool>> QueryExpression { private get; set; }

        [XIgnore]
        public Expression<Func<T, object[]>> GroupByExpression { private get; set; }

        [XIgnore]
        public Func<Read<T>, IFunction> InnerFunctionExpression { private get; set; }

        public Read()
        {
            Gateways = new List<string>();
        }
    }
}
