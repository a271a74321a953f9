// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// A small evaluator for the criteria expressions of grid format conditions (not part of the
// DevExpress surface): [Field], numbers, 'strings', ( ), Not/And/Or, = <> < <= > >=, and the
// functions ToFloat/ToDouble/ToInt/ToLong/IsNullOrEmpty/IsNull/Len/Trim/Upper/Lower.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.StandIn.Internal
{
    internal sealed class Criteria
    {
        private readonly List<string> tokens = new List<string>();
        private int pos;
        private Func<string, object> getField;
        private static readonly Dictionary<string, Criteria> cache = new Dictionary<string, Criteria>();
        private readonly string text;

        private Criteria(string text)
        {
            this.text = text;
            Tokenize(text);
        }

        /// <summary>True when the expression holds for the row; false when it does not or cannot be evaluated.</summary>
        public static bool Evaluate(string expression, Func<string, object> getField)
        {
            if (string.IsNullOrEmpty(expression)) return false;
            Criteria c;
            lock (cache)
            {
                if (!cache.TryGetValue(expression, out c)) { c = new Criteria(expression); cache[expression] = c; }
            }
            try
            {
                lock (c)
                {
                    c.pos = 0;
                    c.getField = getField;
                    object v = c.ParseOr();
                    return v is bool && (bool)v;
                }
            }
            catch (Exception) { return false; }
        }

        private void Tokenize(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                char ch = s[i];
                if (char.IsWhiteSpace(ch)) { i++; continue; }
                if (ch == '[')
                {
                    int j = s.IndexOf(']', i);
                    if (j < 0) j = s.Length - 1;
                    tokens.Add(s.Substring(i, j - i + 1));
                    i = j + 1;
                }
                else if (ch == '\'')
                {
                    StringBuilder sb = new StringBuilder("'");
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'' && i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        if (s[i] == '\'') { i++; break; }
                        sb.Append(s[i++]);
                    }
                    tokens.Add(sb.ToString());
                }
                else if (char.IsDigit(ch) || (ch == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int j = i;
                    while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                    tokens.Add(s.Substring(i, j - i));
                    i = j;
                }
                else if (char.IsLetter(ch) || ch == '_')
                {
                    int j = i;
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
                    tokens.Add(s.Substring(i, j - i));
                    i = j;
                }
                else if ((ch == '<' || ch == '>' || ch == '!' || ch == '=') && i + 1 < s.Length && (s[i + 1] == '=' || (ch == '<' && s[i + 1] == '>')))
                {
                    tokens.Add(s.Substring(i, 2));
                    i += 2;
                }
                else
                {
                    tokens.Add(ch.ToString());
                    i++;
                }
            }
        }

        private string Peek { get { return pos < tokens.Count ? tokens[pos] : null; } }
        private bool Is(string t) { return Peek != null && string.Equals(Peek, t, StringComparison.OrdinalIgnoreCase); }
        private string Next() { return tokens[pos++]; }

        private object ParseOr()
        {
            object l = ParseAnd();
            while (Is("Or") || Is("||"))
            {
                Next();
                object r = ParseAnd();
                l = AsBool(l) || AsBool(r);
            }
            return l;
        }

        private object ParseAnd()
        {
            object l = ParseNot();
            while (Is("And") || Is("&&"))
            {
                Next();
                object r = ParseNot();
                l = AsBool(l) && AsBool(r);
            }
            return l;
        }

        private object ParseNot()
        {
            if (Is("Not") || Is("!")) { Next(); return !AsBool(ParseNot()); }
            return ParseCompare();
        }

        private object ParseCompare()
        {
            object l = ParsePrimary();
            string op = Peek;
            if (op == "=" || op == "==" || op == "<>" || op == "!=" || op == "<" || op == "<=" || op == ">" || op == ">=")
            {
                Next();
                object r = ParsePrimary();
                return Compare(l, r, op);
            }
            return l;
        }

        private object ParsePrimary()
        {
            string t = Next();
            if (t == "(") { object v = ParseOr(); if (Is(")")) Next(); return v; }
            if (t.StartsWith("[")) return getField(t.Substring(1, t.Length - 2));
            if (t.StartsWith("'")) return t.Substring(1);
            if (char.IsDigit(t[0]) || t[0] == '.') return double.Parse(t, CultureInfo.InvariantCulture);
            if (t == "-") { double? d = ToNumber(ParsePrimary()); return d.HasValue ? (object)(-d.Value) : null; }
            if (string.Equals(t, "True", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(t, "False", StringComparison.OrdinalIgnoreCase)) return false;
            if (Is("("))
            {
                Next();
                List<object> args = new List<object>();
                if (!Is(")"))
                {
                    args.Add(ParseOr());
                    while (Is(",")) { Next(); args.Add(ParseOr()); }
                }
                if (Is(")")) Next();
                return Call(t, args);
            }
            throw new FormatException("unexpected token " + t + " in " + text);
        }

        private static object Call(string name, List<object> args)
        {
            object a = args.Count > 0 ? args[0] : null;
            switch (name.ToLowerInvariant())
            {
                case "tofloat":
                case "todouble":
                case "todecimal": { double? d = ToNumber(a); return d.HasValue ? (object)d.Value : null; }
                case "toint":
                case "tolong": { double? d = ToNumber(a); return d.HasValue ? (object)Math.Truncate(d.Value) : null; }
                case "isnullorempty": return a == null || a == DBNull.Value || Convert.ToString(a, CultureInfo.InvariantCulture).Length == 0;
                case "isnull": return a == null || a == DBNull.Value;
                case "len": return a == null || a == DBNull.Value ? null : (object)(double)Convert.ToString(a).Length;
                case "trim": return a == null || a == DBNull.Value ? null : Convert.ToString(a).Trim();
                case "upper": return a == null || a == DBNull.Value ? null : Convert.ToString(a).ToUpperInvariant();
                case "lower": return a == null || a == DBNull.Value ? null : Convert.ToString(a).ToLowerInvariant();
                default: throw new FormatException("unknown function " + name);
            }
        }

        private static double? ToNumber(object v)
        {
            if (v == null || v == DBNull.Value) return null;
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is IConvertible && !(v is string))
            {
                try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch (Exception) { return null; }
            }
            double d;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
            return null;
        }

        private static bool AsBool(object v) { return v is bool && (bool)v; }

        private static object Compare(object l, object r, string op)
        {
            if (l == null || l == DBNull.Value || r == null || r == DBNull.Value)
            {
                bool bothNull = (l == null || l == DBNull.Value) && (r == null || r == DBNull.Value);
                if (op == "=" || op == "==") return bothNull;
                if (op == "<>" || op == "!=") return !bothNull;
                return false;
            }
            int c;
            double? dl = l is string ? null : ToNumber(l);
            double? dr = r is string ? null : ToNumber(r);
            if (dl.HasValue && dr.HasValue) c = dl.Value.CompareTo(dr.Value);
            else if (l is bool || r is bool) c = AsBool(l).CompareTo(AsBool(r));
            else
            {
                double? nl = ToNumber(l), nr = ToNumber(r);
                if (nl.HasValue && nr.HasValue) c = nl.Value.CompareTo(nr.Value);
                else c = string.CompareOrdinal(Convert.ToString(l, CultureInfo.InvariantCulture), Convert.ToString(r, CultureInfo.InvariantCulture));
            }
            switch (op)
            {
                case "=": case "==": return c == 0;
                case "<>": case "!=": return c != 0;
                case "<": return c < 0;
                case "<=": return c <= 0;
                case ">": return c > 0;
                default: return c >= 0;
            }
        }
    }
}
