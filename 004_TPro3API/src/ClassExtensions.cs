using System;
using System.Linq.Expressions;
using TPro3API.Functions;
using TPro3API.Objects;
using TPro3API.Objects.Definition;

namespace TPro3API
{
    /// <summary>
    /// Extension methods that turn a lambda over a referenced object into a RefField whose
    /// expression the service resolves, such as "{!cust.billcountry!}".
    /// </summary>
    public static class ClassExtensions
    {
        /// <summary>
        /// Uses an Expression to return a strongly typed Field with the correct Field Expression 
        /// </summary>
        /// <typeparam name="T">Type of the object that is a IRefContainer</typeparam>
        /// <typeparam name="TResult">Type of what the RefField will be set to</typeparam>
        /// <param name="container">Object that implements IRefContainer</param>
        /// <param name="fieldExpression">Lambda Expression that points to the property that the RefField will use as a reference</param>
        /// <returns>Returns a RefField of type TResult with a Field Expression of the date</returns>
        public static RefField<TResult> RefField<T, TResult>(this IRefContainer<T> container,
            Expression<Func<T, Field<TResult>>> fieldExpression) where T : RefObject
        {
            // Only the lambda body is parsed, so the lambda parameter's name never appears in the
            // result.
            var fe = GetReferenceFieldExpression<T, TResult>(container, fieldExpression.Body);
            return new RefField<TResult> { Expression = fe.FieldExpression };
        }

        /// <summary>
        /// Uses an Expression to return a strongly typed Field with the correct Field Expression
        /// </summary>
        /// <typeparam name="T">Type of the object that is a IRefContainer</typeparam>
        /// <typeparam name="TResult">Type of what the RefField will be set to</typeparam>
        /// <param name="container">Object that implements IRefContainer</param>
        /// <param name="fieldExpression">Lambda Expression that points to the property that the RefField will use as a reference</param>
        /// <returns>Returns a RefField of type TResult with a Field Expression of the date</returns>
        public static RefField<TResult> RefField<T, TResult>(this IRefContainer<T> container,
            Expression<Func<T, TResult>> fieldExpression) where T : RefObject
        {
            // Same as the Field<TResult> overload, for lambdas that point at a plain property
            // value.
            var fe = GetReferenceFieldExpression<T, TResult>(container, fieldExpression.Body);
            return new RefField<TResult> { Expression = fe.FieldExpression };
        }

        /// <summary>
        /// Parses the expression into a string that a RefField can use
        /// </summary>
        /// <typeparam name="T">Type of the object that is a IRefContainer</typeparam>
        /// <typeparam name="TResult">Type of what the RefField will be set to</typeparam>
        /// <param name="container">Object that implements IRefContainer</param>
        /// <param name="fieldExpression">Expression that points to the property that the RefField will use as reference</param>
        /// <returns>A string that the RefField uses as the Field Expression</returns>
        static Field<TResult> GetReferenceFieldExpression<T, TResult>(IRefContainer<T> container,
            Expression fieldExpression) where T : RefObject
        {
            // A Trigger needs no RefName, so its field path is written without that prefix.
            var isTrigger = container is Trigger<T>;

            // Outside a Trigger the RefName is the object part of the expression, and without it
            // the reference would point at no object.
            if (!isTrigger && string.IsNullOrEmpty(container.RefName))
            {
                const string message = "RefName for 'container' can not be null when using the Reference Method";
                throw new NotSupportedException(message);
            }

            // isTrigger is passed as useObjectName, so trigger fields get the lower-cased
            // declaring type name in front, for example "customers.billcountry".
            var fields = ExpressionParser.GetField(fieldExpression, isTrigger);
            // The doubled braces are string.Format escapes. RefName "c" and field "name" give
            // "{!c.name!}".
            var fe = isTrigger
                ? string.Format("{{!{0}!}}", fields)
                : string.Format("{{!{0}.{1}!}}", container.RefName, fields);
            return new Field<TResult> { FieldExpression = fe };
        }
    }
}
