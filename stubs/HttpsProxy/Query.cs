// Part of the HTTPS proxy stand-in: the condition language of the TPro3 stand-in's read queries and
// if functions, as TPro3API's ExpressionParser writes it: AND, OR, parentheses, =, !=, <>, <, <=,
// >, >=, IN (...), quoted text, numbers, field names (customer.name) and {!refname.field!}.
using System.Globalization;
using System.Text.RegularExpressions;

namespace HttpsProxy
{
    sealed class Query
    {
        static readonly Regex Token = new Regex(@"\s*(\{![\w.]+!\}|'(?:[^']|'')*'|<=|>=|!=|<>|[=<>(),]|[\w.\-:+]+)", RegexOptions.Compiled);

        /// <summary>
        /// Orders numbers as numbers, dates as dates and anything else as text, ignoring case.
        /// </summary>
        public static readonly IComparer<string> Comparer = Comparer<string>.Create(Compare);

        readonly List<string> tokens = new List<string>();
        int at;
        Func<string, string, string> lookup;

        public Query(string text)
        {
            text ??= "";
            int position = 0;
            while (position < text.Length && text.Substring(position).Trim().Length > 0)
            {
                var match = Token.Match(text, position);
                if (!match.Success || match.Index != position) throw new FormatException($"Cannot read the query at '{text.Substring(position)}'");
                tokens.Add(match.Groups[1].Value);
                position += match.Length;
            }
        }

        /// <summary>
        /// True when the records' values meet the condition; an empty condition is always met.
        /// lookup(refname, field) gives a value: refname is null for a plain field name.
        /// </summary>
        public bool Test(Func<string, string, string> lookup)
        {
            if (tokens.Count == 0) return true;
            this.lookup = lookup;
            at = 0;
            bool result = Or();
            if (at != tokens.Count) throw new FormatException($"Unexpected '{tokens[at]}' in the query");
            return result;
        }

        string Next() => at < tokens.Count ? tokens[at] : null;

        string Take(string expected = null)
        {
            var token = Next() ?? throw new FormatException("The query ends too early");
            if (expected != null && !token.Equals(expected, StringComparison.OrdinalIgnoreCase)) throw new FormatException($"Expected '{expected}' but found '{token}'");
            at++;
            return token;
        }

        bool Or()
        {
            bool result = And();
            while ("OR".Equals(Next(), StringComparison.OrdinalIgnoreCase)) { Take(); result |= And(); }
            return result;
        }

        bool And()
        {
            bool result = Comparison();
            while ("AND".Equals(Next(), StringComparison.OrdinalIgnoreCase)) { Take(); result &= Comparison(); }
            return result;
        }

        bool Comparison()
        {
            if (Next() == "(")
            {
                Take();
                bool inner = Or();
                Take(")");
                return inner;
            }
            string left = Operand(Take());
            string op = Take();
            if (op.Equals("IN", StringComparison.OrdinalIgnoreCase))
            {
                Take("(");
                var values = new List<string>();
                while (Next() != ")")
                {
                    values.Add(Operand(Take()));
                    if (Next() == ",") Take();
                }
                Take(")");
                return values.Any(v => Compare(left, v) == 0);
            }
            int order = Compare(left, Operand(Take()));
            return op switch
            {
                "=" => order == 0,
                "!=" or "<>" => order != 0,
                "<" => order < 0,
                "<=" => order <= 0,
                ">" => order > 0,
                ">=" => order >= 0,
                _ => throw new FormatException($"Unknown operator '{op}'")
            };
        }

        string Operand(string token)
        {
            if (token.StartsWith("'")) return token.Substring(1, token.Length - 2).Replace("''", "'");
            if (token.StartsWith("{!"))
            {
                var path = token.Substring(2, token.Length - 4);
                int dot = path.IndexOf('.');
                return dot < 0 ? null : lookup(path.Substring(0, dot), path.Substring(dot + 1));
            }
            if (decimal.TryParse(token, NumberStyles.Number, CultureInfo.InvariantCulture, out _)) return token;
            return lookup(null, token);
        }

        static int Compare(string a, string b)
        {
            a ??= "";
            b ??= "";
            if (decimal.TryParse(a, NumberStyles.Number, CultureInfo.InvariantCulture, out var x) && decimal.TryParse(b, NumberStyles.Number, CultureInfo.InvariantCulture, out var y)) return x.CompareTo(y);
            if (DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.None, out var e)) return d.CompareTo(e);
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
