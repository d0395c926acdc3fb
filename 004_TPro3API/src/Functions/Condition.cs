/*
 * Wraps nested functions in a block tagged with element name "if", with the condition text as its
 * "condition" attribute. The text is either given as a raw string or built from a lambda by
 * ExpressionParser. Add and IEnumerable allow collection-initializer syntax for the nested
 * functions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TPro3API.Functions
{
    [XElement("if")]
    public class Condition : RefObject, IFunction, IEnumerable<IFunction>
    {
        /// <summary>
        /// The string is stored as it is, with no parsing or checks.
        /// </summary>
        public Condition(string expression)
        {
            Functions = new List<IFunction>();
            Expression = expression;
        }

        /// <summary>
        /// A new instance of Condition that executes given functions if the condition is met.
        /// </summary>
        /// <param name="expression"></param>
        public Condition(Expression<Func<bool>> expression)
        {
            Functions = new List<IFunction>();
            // Only the lambda's body is parsed. This call passes true, unlike Read<T>.Query, which
            // uses the one-argument form.
            Expression = ExpressionParser.Parse(expression.Body, true);
        }

        [XElement]
        public List<IFunction> Functions
        {
            get; set;
        }

        [XAttribute("condition")]
        public string Expression
        {
            get; set;
        }

        public void Add(IFunction function)
        {
            Functions.Add(function);
        }

        public IEnumerator<IFunction> GetEnumerator()
        {
            return Functions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
