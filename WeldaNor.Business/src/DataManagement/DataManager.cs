/*
 * Runs SQL text through whichever ADO.NET provider the caller picks as generic connection, command
 * and adapter types, and returns a DataTable, a list of mapped objects, a key/value dictionary or
 * a count of affected rows. Only the first RunQuery and TestConnection create and open their own
 * connection; the other methods use the connection they are given as it stands. Both object
 * mappers, the reader-based RunQuery and BindDataList, convert column values through ChangeType
 * and put the supplied office id into any property named OfficeId. Every command gets a timeout of
 * zero, which ADO.NET treats as no time limit, and each catch block rethrows the exception
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace WeldaNor.Business.DataManagement
{
    public static class DataManager
    {
        public static DataTable RunQuery<T, T1, T2>(string connectionString, string query)
            where T : DbConnection, new()
            where T1 : DbCommand, new()
            where T2 : DbDataAdapter, new()
        {
            try
            {
                DataTable dataTable = new DataTable();
                using T sqlConnection = new T();
                sqlConnection.ConnectionString = connectionString;
                using T1 sqlCommand = new T1();
                sqlCommand.CommandText = query;
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandTimeout = 0;
                using T2 sqlDataAdapter = new T2();
                sqlDataAdapter.SelectCommand = sqlCommand;
                // The connection is opened explicitly before Fill, and the using declarations
                // dispose the connection, command and adapter even if Fill throws.
                sqlConnection.Open();
                sqlDataAdapter.Fill(dataTable);
                sqlConnection.Close();

                return dataTable;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static DataTable RunQuery<T, T1>(DbConnection con, string query)
            where T : DbCommand, new()
            where T1 : DbDataAdapter, new()
        {
            try
            {
                DataTable dataTable = new DataTable();
                using T sqlCommand = new T();
                sqlCommand.CommandText = query;
                sqlCommand.Connection = con;
                sqlCommand.CommandTimeout = 0;
                using T1 sqlDataAdapter = new T1();
                sqlDataAdapter.SelectCommand = sqlCommand;
                // If the given connection is closed, Fill opens it and closes it again afterwards;
                // if it is already open, it stays open.
                sqlDataAdapter.Fill(dataTable);
                return dataTable;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static List<T1> RunQuery<T, T1>(Guid officeId, DbConnection con, string query)
            where T : DbCommand, new()
            where T1 : new()
        {
            try
            {
                List<T1> objList = new List<T1>();
                using T sqlCommand = new T();
                sqlCommand.CommandText = query;
                sqlCommand.Connection = con;
                sqlCommand.CommandTimeout = 0;
                using DbDataReader reader = sqlCommand.ExecuteReader();
                List<string> tableFields = new List<string>();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    tableFields.Add(reader.GetName(i));
                }
                while (reader.Read())
                {
                    T1 obj = new T1();
                    foreach (PropertyInfo pi in typeof(T1).GetProperties())
                    {
                        // The OfficeId check runs first, so an OfficeId column in the result is
                        // never read; the case is ignored, so a property spelled officeid also
                        // gets the supplied id.
                        if (pi.Name.Equals("OfficeId", StringComparison.InvariantCultureIgnoreCase))
                        {
                            pi.SetValue(obj, officeId);
                        }
                        else if (reader.HasColumn(pi.Name))
                        {
                            pi.SetValue(obj, ChangeType(pi.PropertyType, reader[pi.Name]));
                        }
                    }
                    objList.Add(obj);
                }
                return objList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static Dictionary<T1, T2> RunQuery<T, T1, T2>(DbConnection con, string query, string keyName, string valueName) where T : DbCommand, new()
        {
            try
            {
                Dictionary<T1, T2> dict = new Dictionary<T1, T2>();
                // When the value type is string, values are trimmed on the right; for example a
                // CHAR(10) value "abc" read as "abc       " is stored as "abc", and a DBNull value
                // becomes an empty string.
                bool isValueString = typeof(T2) == typeof(String);
                using T sqlCommand = new T();
                sqlCommand.CommandText = query;
                sqlCommand.Connection = con;
                sqlCommand.CommandTimeout = 0;
                using DbDataReader reader = sqlCommand.ExecuteReader();
                if (isValueString)
                {
                    while (reader.Read())
                    {
                        T1 key = (T1)Convert.ChangeType(reader[keyName], typeof(T1));
                        // If a key repeats, the first row's value is kept and later rows with that
                        // key are skipped.
                        if (!dict.ContainsKey(key))
                        {
                            dict.Add(key, (T2)Convert.ChangeType(reader[valueName].ToString().TrimEnd(), typeof(T2)));
                        }
                    }
                }
                else
                {
                    while (reader.Read())
                    {
                        T1 key = (T1)Convert.ChangeType(reader[keyName], typeof(T1));
                        if (!dict.ContainsKey(key))
                        {
                            dict.Add(key, (T2)Convert.ChangeType(reader[valueName], typeof(T2)));
                        }
                    }
                }
                return dict;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static int RunCommandQuery<T>(DbConnection con, string query) where T : DbCommand, new()
        {
            try
            {
                using T sqlCommand = new T();
                sqlCommand.CommandText = query;
                sqlCommand.Connection = con;
                sqlCommand.CommandTimeout = 0;
                // Returns the provider's count of affected rows; for statements that change no
                // rows, such as a SELECT, ADO.NET reports -1.
                return sqlCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns nothing on success; a bad connection string or an unreachable server surfaces as
        /// the exception thrown by Open.
        /// </summary>
        public static void TestConnection<T>(string connectionString) where T : DbConnection, new()
        {
            using T sqlConnection = new T();
            sqlConnection.ConnectionString = connectionString;
            sqlConnection.Open();
            sqlConnection.Close();
        }

        public static List<T> BindDataList<T>(DataTable dt, Guid officeId)
        {
            try
            {
                List<T> myList = new List<T>();
                // For string lists only the first column of each row is read, and every other
                // column is ignored.
                if (typeof(T) == typeof(string))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        T val = (T)Convert.ChangeType(dr[0], typeof(T));
                        myList.Add(val);
                    }
                }
                else
                {
                    List<string> tableFields = new List<string>();
                    foreach (DataColumn dc in dt.Columns)
                    {
                        tableFields.Add(dc.ColumnName);
                    }
                    var properties = typeof(T).GetProperties();
                    foreach (DataRow dr in dt.Rows)
                    {
                        // T has no new() constraint, so a type without a public parameterless
                        // constructor fails here at run time.
                        T v = (T)Activator.CreateInstance(typeof(T));

                        foreach (PropertyInfo prop in properties)
                        {
                            //set columns value to T
                            if (prop.Name.Equals("OfficeId", StringComparison.CurrentCultureIgnoreCase))
                            {
                                prop.SetValue(v, officeId);
                            }
                            if (tableFields.Any(x => x.Equals(prop.Name, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                prop.SetValue(v, ChangeType(prop.PropertyType, dr[prop.Name]));
                            }
                        }
                        myList.Add(v);
                    }
                }
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static object ChangeType(Type t, object value)
        {
            try
            {
                // DBNull becomes null, so a nullable property like int? ends up null instead of
                // failing the conversion.
                if (Convert.IsDBNull(value))
                {
                    return null;
                }
                // Convert.ChangeType cannot target Nullable<T> directly, so int? is reduced to
                // int; for example a decimal 5 becomes a boxed int 5, which can be set on an int?
                // property.
                if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    t = Nullable.GetUnderlyingType(t);
                }
                if (t == typeof(String))
                {
                    // Only trailing whitespace is removed: "AB  " becomes "AB", but "  AB" keeps
                    // its leading spaces.
                    return value.ToString().TrimEnd();
                }
                // Values that do not implement IConvertible, such as a Guid, pass through only
                // when they already have the target type; otherwise this throws
                // InvalidCastException.
                return Convert.ChangeType(value, t);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static bool HasColumn(this IDataRecord dr, string columnName)
        {
            // A linear, case-insensitive scan of the record's column names, repeated for each
            // property of each row.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
