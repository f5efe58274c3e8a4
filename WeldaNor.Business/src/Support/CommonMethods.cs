/*
 * Shared helpers for data extraction: date formatting, conversion to US Eastern time, clamping of
 * very old dates, case-insensitive code lookup, a per-byte base-4 text conversion, and turning
 * query results into dictionaries or typed lists. GetList runs a query through DataManager and
 * binds the rows to T2 for one office. GetDictionary works on a table that is already loaded. Both
 * clear the DataTable after reading it.
 */
using WeldaNor.Business.DataManagement;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace WeldaNor.Business.Support
{
    public static class CommonMethods
    {
        public static string FormatExtractionDate(this DateTime date)
        {
            // Produces a four-digit year, a two-digit month and a two-digit day joined by literal
            // dashes.
            return String.Format("{0:yyyy-MM-dd}", date);
        }

        public static DateTime ConvertToEST(DateTime date)
        {
            // The input is read as UTC and the library rejects a value whose Kind is Local; the
            // result follows the zone's daylight-saving rules.
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
            return TimeZoneInfo.ConvertTimeFromUtc(date, timeZone);
        }

        /// <summary>
        /// Any year before 1901 is replaced by 1950, keeping month and day (29 February becomes
        /// the 28th); later dates and null pass through unchanged.
        /// </summary>
        public static DateTime? ValidateDate(DateTime? date)
        {
            if (date.HasValue)
            {
                if (date.Value.Year < 1901)
                {
                    // The new DateTime has no time part, so a replaced date loses its time of day.
                    date = new DateTime(1950, date.Value.Month, Math.Min(date.Value.Day, DateTime.DaysInMonth(1950, date.Value.Month)));
                }
            }
            return date;
        }

        public static string GetAdaCode(Dictionary<string, string> adaCodes, string code)
        {
            // Returns null for null, empty, "0", or a code that matches no key when case is
            // ignored; if keys differ only by case, the first one the dictionary yields wins.
            if (!String.IsNullOrEmpty(code)
                && code != "0"
                && adaCodes.Keys.Any(x => x.Equals(code, StringComparison.InvariantCultureIgnoreCase)))
            {
                return adaCodes.Where(x => x.Key.Equals(code, StringComparison.InvariantCultureIgnoreCase))
                    .FirstOrDefault().Value;
            }
            return null;
        }

        public static string ByteArrayToString(byte[] byteArray)
        {
            try
            {
                var result = "";
                // Each byte becomes four digits from 0 to 3, its bit pairs read from the highest
                // pair down, which is the byte written in base 4. Example: 27 (00011011) has pairs
                // 00, 01, 10, 11, giving "0123"; the output has four characters per input byte.
                foreach (var item in byteArray)
                {
                    var li = new int[4];
                    for (var i = 0; i < 8; i++)
                    {
                        var test = item & (1 << i);

                        if (test == 0)
                            continue;
                        if (test != Math.Pow(2, i))
                            continue;
                        int j = 3 - i / 2;
                        if (i % 2 == 0)
                            li[j]++;
                        else
                            li[j] += 2;
                    }

                    foreach (var k in li)
                        result += k;
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static Dictionary<T, T1> GetDictionary<T, T1>(this DataTable result, string keyName, string valueName)
        {
            try
            {
                var data = new Dictionary<T, T1>();
                var isValueString = typeof(T1) == typeof(String);
                foreach (DataRow dr in result.Rows)
                {
                    T t = (T)Convert.ChangeType(dr[keyName], typeof(T));
                    // Rows after the first with the same key are ignored; string values lose
                    // trailing whitespace.
                    if (!data.ContainsKey(t))
                    {
                        if (isValueString)
                        {
                            data.Add(t, (T1)Convert.ChangeType(dr[valueName].ToString().TrimEnd(), typeof(T1)));
                        }
                        else
                        {
                            data.Add(t, (T1)Convert.ChangeType(dr[valueName], typeof(T1)));
                        }
                    }
                }
                // Empties the caller's table, so it can't be read again after this call.
                result.Clear();
                return data;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static List<T2> GetList<T, T1, T2>(Guid officeId, DbConnection con, String query)
            where T : DbCommand, new()
            where T1 : DbDataAdapter, new()
            where T2 : class
        {
            try
            {
                DataTable result = DataManager.RunQuery<T, T1>(con, query);

                var data = DataManager.BindDataList<T2>(result, officeId);
                result.Clear();

                return data;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
