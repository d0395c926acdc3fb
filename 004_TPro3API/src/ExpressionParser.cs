/*
 * Turns LINQ expression trees into the text filters and field lists that the TPro web service
 * reads. Parse walks a predicate recursively and renders comparisons, AND/OR, negation, Contains
 * calls, member access and constants as strings. GetFields and GetField turn selector lambdas into
 * comma-separated field names. BuildMemberName builds lowercase dotted member paths, optionally
 * prefixed with the declaring type name, and FormatConstant handles quoting and enum names.
 * Captured variables, static properties and most method calls are compiled and invoked during
 * parsing, so their current values are written into the text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using TPro3API.Objects;

namespace TPro3API
{
    /// <summary>
    /// Static Class to Parse Expressions into Strings that TPro Web Service
    /// can understand
    /// </summary>
    static class ExpressionParser
    {
        /// <summary>
        /// Resolves an Lambda Expression into a string that TPro Web Service can understand
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="useObjName"></param>
        /// <param name="isResponsestatus"></param>
        /// <returns></returns>
        public static string Parse(Expression expression, bool useObjName = false, bool isResponsestatus = false)
        {
            // At most one of these casts is non-null, and the switch below picks one by NodeType;
            // node types that are not listed fall to the default branch, which treats the node as
            // a BinaryExpression.
            var binaryExpression = expression as BinaryExpression;
            var unaryExpression = expression as UnaryExpression;
            var memberExpression = expression as MemberExpression;
            var constantExpression = expression as ConstantExpression;
            var callExpression = expression as MethodCallExpression;
            // This is true only when the current node is itself a member named IsSuccessful,
            // compared case-insensitively; the local is what gets passed down when binary operands
            // are parsed.
            var isResponseStatus = memberExpression != null && memberExpression.Member.Name.ToLower() == "issuccessful";

            string format;

            Expression left, right;

            switch (expression.NodeType)
            {
                case ExpressionType.Lambda:
                    // A lambda only wraps its body, so the body is parsed with the same flags.
                    return Parse(((LambdaExpression) expression).Body, useObjName, isResponsestatus);
                case ExpressionType.Convert:
                    // Convert nodes, such as boxing or nullable lifting, add nothing to the output
                    // and are passed through.
                    return Parse(unaryExpression.Operand, useObjName, isResponsestatus);
                case ExpressionType.Call:
                    var methodInfo = callExpression.Method;
                    // A bool-returning Contains becomes an IN list.
                    if (methodInfo.Name.ToLower() == "contains" && methodInfo.ReturnType == typeof (bool))
                    {
                        // A static method is the extension form Enumerable.Contains(list, x), with
                        // the collection in argument 0 and the tested value in argument 1; in the
                        // instance form list.Contains(x) the collection is Object and the value is
                        // argument 0.
                        var isExtension = methodInfo.Attributes.HasFlag(MethodAttributes.Static);
                        // The collection expression is compiled and run now, so the items it holds
                        // at parse time are embedded in the text.
                        var arg =
                            Expression.Lambda<Func<System.Collections.IEnumerable>>(
                                isExtension ? callExpression.Arguments[0] : callExpression.Object)
                                      .Compile()
                                      .Invoke();
                        // Items are formatted with quotes unless their type is numeric, joined
                        // with commas, and the trailing comma is dropped; new[]{1,2} gives "IN
                        // (1,2)", new[]{"a"} gives "IN ('a')", and an empty collection gives "IN
                        // ()".
                        var inStatement = "IN (" +
                                          arg.Cast<object>()
                                             .Aggregate("",
                                                 (s,
                                                     item) =>
                                                     s + FormatConstant(Expression.Constant(item), false) + ",",
                                                 s => (s.Length > 0 ? s.Remove(s.Length - 1) : s) + ")");
                        // For example, ids.Contains(x.Id) becomes "(id IN (1,2))".
                        return string.Format("({0} {1})",
                                             Parse(isExtension
                                                 ? callExpression.Arguments[1]
                                                 : callExpression.Arguments[0], useObjName, isResponsestatus), inStatement);
                    }
                    //special case for CustomFields
                    if (callExpression.Object != null
                        && (callExpression.Object.NodeType == ExpressionType.MemberAccess
                        && (callExpression.Object as MemberExpression).Member.Name.ToLower() == "customfields"))
                    {

                        // A call on a member named CustomFields yields its constant first
                        // argument, unquoted, which serves as the field name.
                        return FormatConstant(callExpression.Arguments[0] as ConstantExpression, false, false);
                    }

                    // Any other call is evaluated now and its result is used as a constant.
                    var result = Expression.Lambda(callExpression).Compile().DynamicInvoke();
                    var refField = result as IRefField;

                    //if the IRefField is a string, add quotes anyway
                    if (refField != null)
                    {
                        // A RefField carries an expression such as "{!ref.field!}"; for string or
                        // Guid fields it is wrapped in single quotes here, because FormatConstant
                        // below is called without quoting.
                        var type = refField.GetType().GenericTypeArguments.First();
                        if (type == typeof(string) || type == typeof(Guid))
                        {
                            result = string.Format("'{0}'", refField.Expression);
                        }
                    }

                    // With useQuotes false, call results are written bare, though a Guid-typed
                    // value is still quoted by FormatConstant.
                    return FormatConstant(Expression.Constant(result), false, false);
                case ExpressionType.AndAlso:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "({0} AND {1})";
                    // With useObjName each operand gets its own parentheses as well.
                    if (useObjName)
                        format = "(({0}) AND ({1}))";
                    break;
                case ExpressionType.OrElse:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "({0} OR {1})";
                    if (useObjName)
                        format = "(({0}) OR ({1}))";
                    break;
                case ExpressionType.LessThan:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "{0} < {1}";
                    break;
                case ExpressionType.LessThanOrEqual:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "{0} <= {1}";
                    break;
                case ExpressionType.GreaterThan:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "{0} > {1}";
                    break;
                case ExpressionType.GreaterThanOrEqual:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "{0} >= {1}";
                    break;
                case ExpressionType.Not:
                    if (unaryExpression.Operand.NodeType == ExpressionType.MemberAccess)
                        memberExpression = unaryExpression.Operand as MemberExpression;
                    else if (unaryExpression.Operand.NodeType == ExpressionType.Convert)
                        memberExpression = (unaryExpression.Operand as UnaryExpression).Operand as MemberExpression;
                    // Only a member can be negated, either directly or through a single Convert.
                    if (memberExpression == null)
                        throw new NotSupportedException("Only a member can be negated: " + unaryExpression.Operand.NodeType);

                    // A negated member is written as a comparison with true; for example !x.Active
                    // gives "active != 'True'", and !x.IsSuccessful gives "responsestatus !=
                    // 'success'".
                    format = (useObjName ? "{{!{0}!}}" : "{0}") + " != {1}";

                    return string.Format(format, BuildMemberName(memberExpression, useObjName), FormatConstant(Expression.Constant(true), memberExpression.Member.Name.ToLower() == "issuccessful"));
                case ExpressionType.NotEqual:
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "{0} != {1}";
                    break;

                case ExpressionType.MemberAccess:
                    // A member on a constant is a captured local read from its closure object. Its
                    // current value is emitted as a quoted string, and enums use their Name
                    // attribute.
                    var constExpression = memberExpression.Expression as ConstantExpression;
                    //There is a bug in TPro's API. A check on ResponseStatus is ='success' and not =True
                    if (constExpression != null)
                    {
                        // Closure captures are fields, which is why the member is cast to
                        // FieldInfo.
                        var value = ((FieldInfo)memberExpression.Member).GetValue(constExpression.Value);
                        if (value != null && value.GetType().GetTypeInfo().IsEnum)
                        {
                            value = ((Enum)value).GetName();
                        }
                        return FormatConstant(Expression.Constant(Convert.ToString(value, CultureInfo.InvariantCulture)), false);

                    }
                    // Otherwise the member is a property of the lambda parameter, or a chain of
                    // properties.
                    var memberName = BuildMemberName(memberExpression, useObjName);
                    if (useObjName)
                    {
                        memberName = string.Format("{{!{0}!}}", memberName);
                    }
                    var member = (PropertyInfo)memberExpression.Member;
                    // Covers bool, bool?, and any generic wrapper whose type arguments include
                    // bool.
                    var isBool = member.PropertyType == typeof(bool) || member.PropertyType == typeof(bool?) ||
                                 member.PropertyType.GenericTypeArguments.Contains(typeof(bool));

                    // A bare boolean property used as a predicate becomes an explicit comparison;
                    // x.Active gives "active = 'True'", and x.IsSuccessful gives "responsestatus =
                    // 'success'".
                    if (!(isResponseStatus || isBool ))
                    {
                        return memberName;
                    }
                    return string.Format("{0} = {1}", memberName, Parse(Expression.Constant(true), useObjName, isResponseStatus));

                case ExpressionType.Constant:
                    // The incoming flag decides whether a bool is rendered as 'success'/'failure'
                    // or as 'True'/'False'.
                    return FormatConstant(constantExpression, isResponsestatus);

                default:
                    // Equal, and every other node type not listed, is written with "=".
                    left = binaryExpression.Left;
                    right = binaryExpression.Right;
                    format = "{0} = {1}";
                    break;
            }

            // Both sides are parsed recursively; x.City == "anytown" gives "city = 'anytown'".
            return string.Format(format, Parse(left, useObjName, isResponseStatus), Parse(right, useObjName, isResponseStatus));
        }

        /// <summary>
        /// Returns a string for field that can be used with Expression Fields Property
        /// </summary>
        /// <param name="expression">LambdaExpression that points to the field we need to return a string</param>
        /// <returns>A string representing the field, like "customers.billcountry"</returns>
        public static string GetFields(Expression expression)
        {
            // Only method calls and array initializers are accepted here.
            var call = expression as MethodCallExpression;
            var array = expression as NewArrayExpression;
            switch (expression.NodeType)
            {
                case ExpressionType.Call:
                    // A call is unwrapped to its first argument, which is expected to hold the
                    // field array.
                    return GetFields(call.Arguments[0]);
                case ExpressionType.NewArrayInit:
                    // Each element goes through GetField and the results are joined with commas,
                    // with Substring(1) dropping the leading comma; new object[]{x.Name, x.City}
                    // gives "name,city". An empty array leaves "", and Substring(1) on it throws
                    // ArgumentOutOfRangeException.
                    return array.Expressions.Aggregate("",
                                                        (s, e) => string.Format("{0},{1}", s, GetField(e)),
                                                        s => s.Substring(1));
                default:
                    throw new NotSupportedException("Unknown Expression for Fields");
            }
        }

        /// <summary>
        /// Returns a string for field that can be used with Expression Fields Property
        /// </summary>
        /// <param name="expression">LambdaExpression that points to the field we need to return a string</param>
        /// <param name="useObjectName"></param>
        /// <returns>A string representing the field, like "customers.billcountry"</returns>
        public static string GetField(Expression expression, bool useObjectName = false)
        {
            switch (expression.NodeType)
            {
                case ExpressionType.Constant:
                    // Constants are used verbatim as field names, without quotes.
                    return FormatConstant((ConstantExpression) expression, false, false);
                case ExpressionType.Call:
                    var call = (MethodCallExpression) expression;
                    // This is the same CustomFields rule as in Parse: the constant key becomes the
                    // field name.
                    if (call.Object != null && call.Object.NodeType == ExpressionType.MemberAccess
                        && (call.Object as MemberExpression).Member.Name.ToLower() == "customfields")
                    {
                        return FormatConstant(call.Arguments[0] as ConstantExpression, false, false);
                    }

                    throw new NotSupportedException("Unknown Method Call for Field");
                case ExpressionType.MemberAccess:
                    return BuildMemberName((MemberExpression) expression, useObjectName);
                case ExpressionType.Convert:
                    //physicalcity == "anytown"
                    return BuildMemberName((MemberExpression) ((UnaryExpression) expression).Operand, useObjectName);
                default:
                    throw new NotSupportedException("Unable to convert expression to MemberExpression: " +
                                                    expression.NodeType);
            }
        }

        /// <summary>
        /// Builds expression that will be used inside the Parse Method
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="addObject"></param>
        /// <returns></returns>
        private static string BuildMemberName(MemberExpression expression, bool addObject)
        {
            const string format = "{0}.{1}";
            // A member on a constant is a captured RefObject variable, and the path is its
            // RefName.
            var constExpression = expression.Expression as ConstantExpression;
            if (constExpression != null)
            {
                var refObject = ((FieldInfo)expression.Member).GetValue(constExpression.Value) as RefObject;
                if (refObject == null || string.IsNullOrEmpty(refObject.RefName))
                {
                    const string message = "You must use an instantiated RefObject with a RefName";
                    throw new NotSupportedException(message);
                }

                return refObject.RefName;
            }

            // Static properties are evaluated and written as a quoted constant through Parse, not
            // as a field path.
            var member = (PropertyInfo)expression.Member;
            if (member.GetMethod != null && member.GetMethod.IsStatic)
            {
                var value = Expression.Lambda(expression).Compile().DynamicInvoke();
                return Parse(Expression.Constant(value));
            }


            // An XCustom Name replaces the property name, as with IsSuccessful, which becomes
            // "responsestatus"; the result is always lowercased.
            var xattr = expression.Member.GetCustomAttribute<XCustom>();
            var element = xattr != null && xattr.Name != null
                ? xattr.Name.ToLower()
                : expression.Member.Name.ToLower();
            // This branch is taken only for nullable enum properties, because GetUnderlyingType
            // returns null for non-nullable types.
            var type = Nullable.GetUnderlyingType(member.PropertyType);
            if (type != null && type.GetTypeInfo().IsEnum)
            {
                if (addObject)
                   element = string.Format(format, expression.Expression.Type.Name.ToLower(), element);
                //flag enums can't use the names
                if (type.GetTypeInfo().GetCustomAttribute<FlagsAttribute>() != null)
                    return element;

                // Non-flags enums are compared by name: Status? gives "status.name", or
                // "order.status.name" when the object prefix is added.
                return string.Format(format, element, "name");
            }

            // A property read directly off the lambda parameter is prefixed with the lowercased
            // parameter type name, for example "customer.billcountry".
            if (addObject && expression.Expression.NodeType == ExpressionType.Parameter)
            {
                return string.Format(format, expression.Expression.Type.Name.ToLower(),
                    element);
            }

            // Property chains recurse on the inner member, so x.Address.City gives "address.city";
            // only the root can receive the type prefix.
            if (expression.Expression.NodeType == ExpressionType.MemberAccess)
            {
                return string.Format(format, BuildMemberName(expression.Expression as MemberExpression, addObject),
                                     element);
            }

            // A plain lowercase name with no prefix.
            return element;
        }

        /// <summary>
        /// Formats a Constant Expression into way TPro Web Service can use it
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="isResponseStatus"></param>
        /// <param name="useQuotes"></param>
        private static string FormatConstant(ConstantExpression expression, bool isResponseStatus, bool useQuotes = true)
        {
            // Only these types are left unquoted; other numeric types such as byte or uint are
            // quoted.
            var numeric = new[] { typeof(int), typeof(double), typeof(decimal), typeof(long), typeof(short), typeof(float)};
            if (isResponseStatus)
            {
                // Response-status booleans are written as 'success' or 'failure' rather than True
                // or False.
                if ((bool) expression.Value) return "'success'";
                return "'failure'";
            }
            
            var val = expression.Value;
            var type = expression.Type;
            // For IField wrappers the generic argument decides the quoting, so a field of int
            // stays unquoted.
            if (type.GetTypeInfo().ImplementedInterfaces.Contains(typeof(IField)))
            {
                type = type.GenericTypeArguments[0];
            }
            if (val != null && val.GetType().GetTypeInfo().IsEnum)
            {
                // Enum values are written as their Name attribute text, or as the member name when
                // there is none.
                val = ((Enum)val).GetName();
            }

            // A Guid is always quoted, even when useQuotes is false, and numeric types are never
            // quoted.
            if (useQuotes || type == typeof (Guid))
            {
                if (!numeric.Contains(type))
                {
                    // Embedded single quotes are doubled, so O'Neil becomes 'O''Neil'; this path
                    // uses the current culture, unlike the unquoted path below.
                    return string.Format("'{0}'", Convert.ToString(val).Replace("'", "''"));
                }
            }

            // Unquoted values are written in the invariant culture, so decimals and doubles keep a
            // point as their separator.
            return Convert.ToString(val, CultureInfo.InvariantCulture);
        }
    }
}
