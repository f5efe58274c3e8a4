// Part of the SQL Anywhere provider stand-in: writes the SQL Anywhere syntax that PostgreSQL lacks
// in PostgreSQL's. The functions it leaves as they are (DATEDIFF, DAYS) and + between strings are
// made by the stand-in database, stubs/Eaglesoft/DENTSERV.sql.
using System.Text.RegularExpressions;

namespace iAnywhere.Data.SQLAnywhere
{
    internal static class SqlAnywhereDialect
    {
        private static readonly (Regex Pattern, string Replacement)[] Rewrites =
        {
            // if (condition) then a else b endif
            (new Regex(@"\bif\s*\(", RegexOptions.IgnoreCase), "case when ("),
            (new Regex(@"\bendif\b", RegexOptions.IgnoreCase), "end"),
            // DATEDIFF(minute, ...): the unit is a word, not a column.
            (new Regex(@"\bDATEDIFF\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase), "DATEDIFF('$1',"),
            (new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase), "COALESCE("),
            (new Regex(@"\bGREATER\s*\(", RegexOptions.IgnoreCase), "GREATEST("),
        };

        public static string ToPostgreSql(string sql)
        {
            foreach (var (pattern, replacement) in Rewrites)
            {
                sql = pattern.Replace(sql, replacement);
            }
            return sql;
        }
    }
}
