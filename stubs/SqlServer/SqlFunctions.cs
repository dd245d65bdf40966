// Stand-in for SQL Server (part of the small SQL Server replacement, not SQL Server): the T-SQL functions
// and the T-SQL LIKE that SQLite lacks, registered as SQLite functions.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace MSRP.Stubs.SqlServer
{
    internal static class SqlFunctions
    {
        public static void Register()
        {
            SqliteFunction.RegisterFunction(typeof(LikeFunction));
            SqliteFunction.RegisterFunction(typeof(IsNumericFunction));
        }

        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        static readonly ConcurrentDictionary<string, Regex> s_Patterns = new ConcurrentDictionary<string, Regex>();

        /// <summary>T-SQL LIKE: % _ [A-Z] [^0-9], ignoring case like a _CI_ collation.</summary>
        public static bool Like(string value, string pattern)
        {
            Regex re = s_Patterns.GetOrAdd(pattern, delegate
            {
                StringBuilder sb = new StringBuilder("^");
                for (int i = 0; i < pattern.Length; i++)
                {
                    char c = pattern[i];
                    if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[')
                    {
                        int close = pattern.IndexOf(']', i + 2);
                        if (close < 0) { sb.Append(@"\["); continue; }
                        string set = pattern.Substring(i + 1, close - i - 1);
                        bool neg = set.StartsWith("^");
                        if (neg) set = set.Substring(1);
                        sb.Append(neg ? "[^" : "[");
                        foreach (char sc in set) sb.Append(sc == '-' ? "-" : Regex.Escape(sc.ToString()).Replace("]", @"\]"));
                        sb.Append(']');
                        i = close;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                sb.Append('$');
                // Case is always ignored here, whereas SQL Server's LIKE follows the collation of
                // the operands and is case-sensitive under a _CS_ collation.
                return new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            });
            return re.IsMatch(value);
        }

        public static string AsText(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public static bool IsNumeric(object v)
        {
            if (v == null || v is DBNull) return false;
            if (v is long || v is int || v is double || v is decimal || v is short) return true;
            string s = AsText(v).Trim();
            if (s.Length == 0) return false;
            double d;
            return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol,
                CultureInfo.InvariantCulture, out d) || s == "$" || s == "+" || s == "-";
        }
    }

    // SQLite calls like(pattern, value) for "value LIKE pattern".
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class LikeFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string pattern = SqlFunctions.AsText(args[0]), value = SqlFunctions.AsText(args[1]);
            if (pattern == null || value == null) return DBNull.Value;
            return SqlFunctions.Like(value, pattern) ? 1L : 0L;
        }
    }

    [SqliteFunction(Name = "ISNUMERIC", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class IsNumericFunction : SqliteFunction
    {
        public override object Invoke(object[] args) { return SqlFunctions.IsNumeric(args[0]) ? 1L : 0L; }
    }
}
