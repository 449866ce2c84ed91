/*
 * Static date helpers that format DateTime values as fixed-pattern strings, parse strings and
 * objects into DateTime, name weekdays, number weeks, count days in a month, measure differences
 * and convert between DateTime and millisecond Unix timestamps. Most failure and empty-input paths
 * return the current local time through DefDate, so bad input yields "now" rather than an
 * exception. The Unix conversions all shift the 1970-01-01 epoch into the local zone first, so
 * their timestamps pair with local DateTime values and round-trip through each other at
 * millisecond precision.
 */
using System;


using System.Globalization;
namespace System
{
    public class DateUnit
    {
        /// <summary>
        /// Returns the 1970-01-01 epoch with unspecified kind, not shifted to local time the way
        /// the Unix methods below shift it.
        /// </summary>
        public static DateTime InitDate()
        {
            return new DateTime(1970,1,1);
        }
        /// <summary>
        /// Current local time, used as the fallback value by the parse and format helpers.
        /// </summary>
        public static DateTime DefDate()
        {
            return DateTime.Now;
        }
        public static string DefFormatDate()
        {
            return FormatDate(DefDate());
        }
        public static string DefFormatDateTime()
        {
            return FormatDateTime(DefDate());
        }

        /// <summary>
        /// Keeps the current year and month and writes the day as a literal 01, giving the first of
        /// this month with no time part.
        /// </summary>
        public static string DefMonthBegFormat()
        {
            return DefDate().ToString("yyyy-MM-01");
        }



        /// <summary>
        /// Null or empty input formats today; otherwise ToDate(string) parses it, and unparsable
        /// text also falls back to today, so bad text never throws here.
        /// </summary>
        public static string FormatDate(string Indate)
        {
            DateTime date = DateUnit.DefDate();
            if (Indate != null && Indate != "")
            {
                date = ToDate(Indate);
            }
            return FormatDate(date);
        }

        /// <summary>
        /// 格式化日期 yyyy-MM-dd
        /// </summary>
        /// <param name="Indate">要格式化的日期</param>
        /// <returns></returns>
        public static string FormatDate(DateTime Indate)
        {
            if (!Indate.Equals(null))
            {
                // Month and day are zero-padded, so month 3 day 5 gives yyyy-03-05.
                return Indate.ToString("yyyy-MM-dd");
            }
            else
            {
                return DefFormatDate();
            }
        }

        /// <summary>
        /// 格式化日期 yyyy-MM-dd HH:mm:ss
        /// </summary>
        /// <param name="Indate">要格式化的日期</param>
        /// <returns></returns>
        public static string FormatDateTime(DateTime Indate)
        {
            if (!Indate.Equals(null))
            {
                // HH is the 24-hour clock, so 3 PM is written as 15.
                return Indate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                return DefFormatDate();
            }
        }

        /// <summary>
        /// 格式化日期 yyyy-MM-dd HH:mm:ss fff
        /// </summary>
        /// <param name="Indate">要格式化的日期</param>
        /// <returns></returns>
        public static string FormatDateTimefff(DateTime Indate)
        {
            if (!Indate.Equals(null))
            {
                // Milliseconds follow the seconds after a space rather than a dot, e.g. 08:05:09
                // 123.
                return Indate.ToString("yyyy-MM-dd HH:mm:ss fff");
            }
            else
            {
                return DefFormatDate();
            }
        }

        /// <summary>
        /// 判断输入的日期是否是合法日期
        /// </summary>
        /// <param name="datetm">输入的字符串，eg:"2003-9-15"</param>
        /// <returns>返回值，eg:== true 表示合法</returns>
        public static bool IsDate(string datetm)
        {
            bool resreg = false;
            try
            {
                Convert.ToDateTime(datetm);
                resreg = true;
            }
            catch
            {
                resreg = false;
            }
            return resreg;
        }

        /// <summary>
        /// 转换字符型为日期型日期格式"yyyy-MM-dd"
        /// </summary>
        /// <param name="str">输入的字符串，eg:"2003-9-15"</param>
        /// <returns></returns>
        public static DateTime ToDate(string str)
        {
            if (str == null || str == "")
                return DefDate();

            DateTime resdt = DefDate();

            if (!DateTime.TryParse(str, out resdt))
                return DefDate();
            else
                return resdt;

        }
        /// <summary>
        /// 转换为DateTime类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDate(object obj)
        {
            DateTime resdt = DateUnit.DefDate();
            if (obj != null)
            {
                try
                {
                    resdt = (DateTime)obj;
                }
                catch (Exception) { return DefDate(); }
            }
            return resdt;
        }
        /// <summary>
        /// 转换为DateTime类型--可空类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDate(Nullable<DateTime> obj)
        {
            if (!obj.Equals(null))
            {
                return obj.Value;
            }
            else
            {
                return DateUnit.DefDate();
            }
        }


        /// <summary>
        /// Str（yyyyMMdd）转化为Datetime
        /// </summary>
        /// <param name="Str">（yyyyMMdd）</param>
        /// <returns>string（yyyy-MM-dd）</returns>
        public static string StrTodate(string Str)
        {
            //20171223
            try
            {
                // Splits by position without checking for digits: Remove(4,4) keeps the first four
                // characters as the year, then the remaining text is cut into two-character month
                // and day, so yyyyMMdd becomes yyyy-MM-dd. Input shorter than eight characters
                // makes Remove throw, and null throws as well; both end in the catch and return
                // today's date.
                string n3 = Str.Remove(4, 4);
                Str = Str.Remove(0, 4);
                string n2 = Str.Remove(2, 2);
                string n1 = Str.Remove(0, 2);
                n3 = n3 + "-" + n2 + "-" + n1;
                return (n3);
            }
            catch
            {
                return DateUnit.DefFormatDate();
            }
        }

        /// <summary>
        /// 获得星期
        /// </summary>
        /// <param name="curDay"></param>
        /// <returns>星期几</returns>
        public static string DayOfWeek(DateTime curDay)
        {
            // Indexed by the DayOfWeek enum value, which is 0 for Sunday, so the array must start
            // with Sunday's name.
            string[] weekday = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            return weekday[Convert.ToInt32(curDay.DayOfWeek)];
        }

        /// <summary>
        /// 计算所属周次
        /// </summary>
        /// <param name="curDay"></param>
        /// <returns></returns>
        public static int WeekOfYear(DateTime curDay)
        {
            // prevSunday is the weekday number of January 1 (Sunday 0 to Saturday 6), so 7 -
            // prevSunday is the number of days from January 1 through the first Saturday, the span
            // counted as week 1.
            int prevSunday = Convert.ToInt32(Convert.ToDateTime(curDay.Year.ToString() + "-1-1").DayOfWeek);//一年的第一天是周几

            int curWeek = curDay.DayOfYear;//一年中的第几天
            // Weeks run Sunday to Saturday. Example: if January 1 is a Wednesday, prevSunday is 3
            // and days 1-4 are week 1; day 5 gives space 1, result 2; day 11 gives space 7, result
            // 2; day 12 gives space 8, result 3.
            int space = curWeek - (7 - prevSunday);//是否在第一周
            if (space <= 0)//在第一周
            {
                return 1;
            }
            else
            {
                int weekAhead = space / 7;//计算是第几个一星期

                // Rounds a partial week up; the final +1 accounts for week 1.
                if ((space % 7) != 0)
                    weekAhead++;

                return weekAhead + 1;
            }
        }

        /// <summary>
        /// 计算所属月份n天
        /// </summary>
        /// <returns></returns>
        public static int GetMonthLastDate(int year, int month)
        {
            // The last day is built only to read its Day back, so the result equals
            // GetDaysInMonth: a leap-year February gives 29, April 30. A month outside 1-12 throws
            // to the caller.
            DateTime lastDay = new DateTime(year, month, new System.Globalization.GregorianCalendar().GetDaysInMonth(year, month));
            return lastDay.Day;
        }


        /// <summary>
        /// 计算两个时间差值秒
        /// </summary>
        /// <returns></returns>
        public static double DateDiffSeconds(DateTime begDateTime, DateTime endDateTime)
        {
            try
            {
                // The result is negative when endDateTime is earlier; DateTime subtraction ignores
                // Kind, so mixing local and UTC values shifts the result by the zone offset.
                TimeSpan ts = endDateTime - begDateTime;
                return ts.TotalSeconds;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// 计算两个时间差值分钟
        /// </summary>
        /// <returns></returns>
        public static double DateDiffMinutes(DateTime begDateTime, DateTime endDateTime)
        {
            try
            {
                TimeSpan ts = endDateTime - begDateTime;
                return ts.TotalMinutes;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// 计算两个时间差值小时
        /// </summary>
        /// <returns></returns>
        public static double DateDiffHours(DateTime begDateTime, DateTime endDateTime)
        {
            try
            {
                TimeSpan ts = endDateTime - begDateTime;
                return ts.TotalHours;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// 计算两个时间差值天 有小数
        /// </summary>
        /// <returns></returns>
        public static double DateDifDays(DateTime begDateTime, DateTime endDateTime)
        {
            try
            {
                TimeSpan ts = endDateTime - begDateTime;
                // Fractional days, so a gap of 36 hours gives 1.5.
                return ts.TotalDays;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }


        /// <summary>
        /// 获取当前Unix毫秒
        /// unixt
        /// </summary>
        /// <returns></returns>
        public static long UnixTime()
        {
            DateTime date = DefDate();
            // The epoch is moved into the current zone so it can be subtracted from the local
            // DateTime.Now; dividing the tick difference by ticks per millisecond truncates
            // sub-millisecond time.
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime
                (new DateTime(1970, 1, 1, 0, 0, 0, 0));
            long now = (date.Ticks - start.Ticks) / TimeSpan.TicksPerMillisecond;

            return now;
        }

        /// <summary>
        /// 日期转成Unix毫秒
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long DateTimeToUnixTime(DateTime time)
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime
                (new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Uses the same local epoch as UnixTime, so passing DateTime.Now gives what UnixTime
            // would; the input's Kind is not checked.
            long now = (time.Ticks - start.Ticks) / TimeSpan.TicksPerMillisecond;

            return now;
        }
        /// <summary>
        /// Unix毫秒转成日期
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime UnixTimeToDateTime(long timeStamp)
        {
            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime
              (new DateTime(1970, 1, 1));
            // Milliseconds become ticks at 10,000 per millisecond, so 1500 gives 15,000,000 ticks,
            // 1.5 seconds after the local epoch.
            long lTime = timeStamp * TimeSpan.TicksPerMillisecond;
            TimeSpan toNow2 = new TimeSpan(lTime);
            return time.Add(toNow2);
        }
        /// <summary>
        /// Unix毫秒转成日期
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static string FormatDateUnixTime(long timeStamp)
        {
            // Only the date part survives; FormatDate drops the time.
            DateTime time = UnixTimeToDateTime(timeStamp);
            return FormatDate(time);
        }
        /// <summary>
        /// Unix毫秒转成日期
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static string FormatDateTimeUnixTime(long timeStamp)
        {
            DateTime time = UnixTimeToDateTime(timeStamp);
            return FormatDateTime(time);
        }

    }
}
