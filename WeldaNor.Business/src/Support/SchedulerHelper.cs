/*
 * Builds, stores and reads the Quartz cron expressions that time a monthly job, keeping them in
 * the settings XML at SupportMethods.SettingsFilePath. Two dictionaries map the week counts and
 * weekday names offered for choice to cron tokens and back, and PopulateCronSchedule joins those
 * choices into an nth-weekday expression. The file holds enableScheduler, scheduledDate and an
 * optional tempScheduleDate. The Validate methods add the first two with defaults when they are
 * missing. CreateDelayedSchedule writes tempScheduleDate, and GetScheduledTime uses it ahead of
 * scheduledDate until RemoveTempScheduleDate deletes it.
 */
using Quartz;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WeldaNor.Business.Support
{
    public class SchedulerHelper
    {
        /// <summary>
        /// Only the first four weeks are offered; the values become the number after "#" in the
        /// day-of-week field.
        /// </summary>
        static Dictionary<string, string> _dayCountDictionary = new Dictionary<string, string> {
            { "First","1" },
            { "Second","2" },
            { "Third","3" },
            { "Fourth","4" }
        };

        /// <summary>
        /// Weekdays only, mapped to Quartz's three-letter day names.
        /// </summary>
        static Dictionary<string, string> _dayDictionary = new Dictionary<string, string> {
            { "Monday","MON" },
            { "Tuesday","TUE" },
            { "Wednesday","WED" },
            { "Thursday","THU" },
            { "Friday","FRI" }
        };

        public static IList<String> GetDayCountList()
        {
            try
            {
                return _dayCountDictionary.Select(s => s.Key).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static IList<String> GetDayList()
        {
            try
            {
                return _dayDictionary.Select(s => s.Key).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetDayCountValue(string key)
        {
            try
            {
                // An unknown key throws KeyNotFoundException.
                return _dayCountDictionary[key];
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetDayValue(string key)
        {
            try
            {
                return _dayDictionary[key];
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetDayCountKey(string value)
        {
            try {
                // An unknown value matches nothing, and the default pair gives a null key instead
                // of an exception.
                var pair = _dayCountDictionary.FirstOrDefault(x => x.Value == value);
                return pair.Key;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetDayKey(string value)
        {
            try
            {
                var pair = _dayDictionary.FirstOrDefault(x => x.Value == value);
                return pair.Key;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string PopulateCronSchedule(string hour, string minute, string dayCount, string day)
        {
            try
            { 
                // Quartz fields are seconds, minutes, hours, day of month, month, day of week and
                // year. Example: hour "10", minute "0", dayCount "3" and day "TUE" give "0 0 10 ?
                // 1/1 TUE#3 *", which is 10:00 on the third Tuesday of every month; "?" leaves the
                // day of month open because the weekday sets it.
                return string.Format("0 {1} {0} ? 1/1 {3}#{2} *",
                    hour,
                    minute,
                    dayCount,
                    day
                    );
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void CreateDelayedSchedule(int days)
        {
            try
            {
                // Loaded first, so a missing file throws before anything is computed or written.
                var doc = XElement.Load(SupportMethods.SettingsFilePath);

                    var scheduleDate = GetScheduledDateExpression();
                    var cron = new CronExpression(scheduleDate);
                    // This is the next run of scheduledDate after now, in local time; Value throws
                    // when the expression has no later run.
                    var date = cron.GetTimeAfter(DateTime.UtcNow).Value.LocalDateTime;
                    date = date.AddDays(days);
                    // Example: a next run on the 16th at 10:00 with days set to 3 gives day 19 at
                    // 10:00. That is stored as a monthly expression for that day and time, so it
                    // recurs each month rather than firing once.
                    var cronBuilder = CronScheduleBuilder.MonthlyOnDayAndHourAndMinute(date.Day, date.Hour, date.Minute);
                    var trigger = TriggerBuilder.Create().WithSchedule(cronBuilder).Build() as ICronTrigger;
                    string newScheduledDate = trigger.CronExpressionString;

                // An existing temporary date is overwritten, so this method never adds a second
                // one.
                if (doc.Elements("tempScheduleDate").Any())
                {
                    var e = doc.Elements("tempScheduleDate").FirstOrDefault();
                    e.Value = newScheduledDate;
                }
                else
                {
                    doc.Add(new XElement("tempScheduleDate", newScheduledDate));
                }
                    doc.Save(SupportMethods.SettingsFilePath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void ValidateSchedulerSettings()
        {
            try
            {
                // Without a settings file nothing is created.
                if (!File.Exists(SupportMethods.SettingsFilePath))
                    return;
                var doc = XElement.Load(SupportMethods.SettingsFilePath);

                if (doc.Elements("enableScheduler").Any())
                {
                    return;
                }
                else
                {
                    // A file that lacks the flag gets it set to enabled.
                    doc.Add(new XElement("enableScheduler", "true"));
                    doc.Save(SupportMethods.SettingsFilePath);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void ValidateSchedulerDateSettings()
        {
            try
            {
                if (!File.Exists(SupportMethods.SettingsFilePath))
                    return;
                var doc = XElement.Load(SupportMethods.SettingsFilePath);

                if (doc.Elements("scheduledDate").Any())
                {
                    return;
                }
                else
                {
                    // Default: 10:00 on the third Tuesday of every month.
                    doc.Add(new XElement("scheduledDate", "0 0 10 ? 1/1 TUE#3 *"));
                    doc.Save(SupportMethods.SettingsFilePath);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void UpdateSchedulerState(Boolean state)
        {
            try
            {
                var doc = XElement.Load(SupportMethods.SettingsFilePath);

                // Throws if enableScheduler is missing, which ValidateSchedulerSettings prevents.
                // bool.ToString writes "True" or "False", which IsSchedulerEnabled reads back.
                doc.Elements("enableScheduler").FirstOrDefault().Value = state.ToString();
                doc.Save(SupportMethods.SettingsFilePath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetScheduledDateExpression()
        {
            try
            {
                var doc = SupportMethods.GetSettingsXml();
                if(doc == null)
                {
                    return string.Empty;
                }
                // First throws when scheduledDate is missing; ValidateSchedulerDateSettings adds
                // it.
                return doc.Descendants("scheduledDate").First().Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetTempScheduledDateExpression()
        {
            try
            {
                var doc = SupportMethods.GetSettingsXml();
                if(doc == null)
                {
                    return string.Empty;
                }
                // No temporary date gives an empty string, which GetScheduledTime takes as a
                // signal to use the regular schedule.
                if(!doc.Descendants("tempScheduleDate").Any())
                {
                    return string.Empty;
                }
                return doc.Descendants("tempScheduleDate").First().Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool RemoveTempScheduleDate()
        {
            try
            {
                var doc = SupportMethods.GetSettingsXml();
                // Returns true only when elements were removed and the file was saved; every
                // tempScheduleDate element is removed, not just the first.
                if (doc != null && doc.Descendants("tempScheduleDate").Any())
                {
                    doc.Descendants("tempScheduleDate").Remove();
                    doc.Save(SupportMethods.SettingsFilePath);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static DateTime GetNextScheduledDate(string cronExpression)
        {
            try {
                var cron = new CronExpression(cronExpression);
                // Quartz reads the expression in its own time zone, local by default, and the
                // result is converted to local time; Value throws when there is no later run.
                var nextScheduling = cron.GetTimeAfter(DateTime.UtcNow).Value;
                return nextScheduling.LocalDateTime; }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetScheduledTime()
        {
            try {
                // A temporary date, when present, decides the time shown; ToShortTimeString
                // formats it for the current culture.
                var scheduledDate = GetTempScheduledDateExpression();
                var scheduledTime = string.Empty;
                if (!string.IsNullOrEmpty(scheduledDate))
                {
                    scheduledTime = GetNextScheduledDate(scheduledDate).ToShortTimeString();
                }
                else
                {
                    scheduledTime = GetNextScheduledDate(GetScheduledDateExpression()).ToShortTimeString();
                }

                return scheduledTime;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string[] ParseSchedulePattern(string pattern)
        {
            // Splits on single spaces, so two spaces in a row give an empty field.
            return pattern.Trim().Split(' ');
        }

        public static void SaveScheduledDateToFile(string scheduledDate)
        {
            try
            {
                var doc = XElement.Load(SupportMethods.SettingsFilePath);
                // Throws if the file has no scheduledDate element.
                doc.Elements("scheduledDate").FirstOrDefault().Value = scheduledDate;
                doc.Save(SupportMethods.SettingsFilePath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the cron time 10 minutes earlier. Field 1 is minutes and field 2 is the hour.
        /// Example: "0 5 10 ..." becomes "0 55 9 ...", and "0 5 0 ..." becomes "0 55 23 ..." on the
        /// day before.
        /// </summary>
        public static string CreateRestartDate(string scheduledDate)
        {
            try
            {
                // Assumes the Quartz layout with seconds first; a non-numeric hour or minute such
                // as "*" throws FormatException.
                var splitDate = scheduledDate.Trim().Split(' ');
                var hour = Convert.ToInt32(splitDate[2]);
                var min = Convert.ToInt32(splitDate[1]);
                // Minutes from 10 to 59 drop by 10 within the hour; minutes from 0 to 9 borrow an
                // hour and add 50.
                if (min > 9)
                {
                    min -= 10;
                }
                else
                {
                    hour--;
                    min += 50;
                }
                if (hour < 0)
                {
                    hour = 23;
                    // Runs only when the hour wraps past midnight, and changes only the day
                    // fields; minute and hour are written by the lines below.
                    MoveToDayBefore(splitDate);
                }
                splitDate[1] = min.ToString();
                splitDate[2] = hour.ToString();

                return string.Join(" ", splitDate);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the cron time 30 minutes earlier, using the same fields. Example: "0 0 10 ..."
        /// becomes "0 30 9 ...", and "0 15 0 ..." becomes "0 45 23 ..." on the day before.
        /// </summary>
        public static string CreateApprovalDate(string scheduledDate)
        {
            try
            {
                var splitDate = scheduledDate.Trim().Split(' ');
                var hour = Convert.ToInt32(splitDate[2]);
                var min = Convert.ToInt32(splitDate[1]);
                // Minutes from 30 to 59 drop by 30 within the hour; minutes from 0 to 29 borrow an
                // hour and add 30, so 15 becomes 45 of the hour before.
                if (min > 29)
                {
                    min -= 30;
                }
                else
                {
                    hour--;
                    min += 30;
                }
                if (hour < 0)
                {
                    hour = 23;
                    MoveToDayBefore(splitDate);
                }
                splitDate[1] = min.ToString();
                splitDate[2] = hour.ToString();

                return string.Join(" ", splitDate);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the cron day one back: a day of the month to the one before ("1" to "L", the last
        /// day of the month), a weekday of "DAY#week" to the weekday before in the same week count,
        /// which is the day before unless the month begins on that "DAY".
        /// </summary>
        private static void MoveToDayBefore(string[] splitDate)
        {
            // SUN comes first so that (index + 6) % 7 gives the weekday before, wrapping around:
            // TUE#3 becomes MON#3 and SUN#2 becomes SAT#2. When the day of month isn't a number
            // and the weekday has no "#", as with "L" or a plain "MON", nothing changes.
            var weekDays = new[] { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };
            if (int.TryParse(splitDate[3], out var dayOfMonth))
            {
                // Example: "15" becomes "14".
                splitDate[3] = dayOfMonth > 1 ? (dayOfMonth - 1).ToString() : "L";
            }
            else if (splitDate[5].Contains("#"))
            {
                var day = splitDate[5].Split('#');
                splitDate[5] = weekDays[(Array.IndexOf(weekDays, day[0]) + 6) % 7] + "#" + day[1];
            }
        }
    }

}
