// Part of the SQL Anywhere provider stand-in: the SQL Anywhere syntax that PostgreSQL lacks.
namespace iAnywhere.Data.SQLAnywhere
{
    internal static class SqlAnywhereDialect
    {
        public static string ToPostgreSql(string sql)
        {
            return sql;
        }
    }
}
