/*
 * Pins DateUnit's formatting, parsing, calendar and difference helpers, and its Unix-time
 * conversions, against one leap-day instant that carries 7 milliseconds.
 */
using System;
using Xunit;

namespace Backend.Tests
{
    public class DateUnitTests
    {
        private static readonly DateTime LeapDay = new DateTime(2024, 2, 29, 13, 5, 9, 7);

        [Fact]
        public void FormatsAndParses()
        {
            Assert.Equal("2024-02-29", DateUnit.FormatDate(LeapDay));
            Assert.Equal("2024-02-29 13:05:09", DateUnit.FormatDateTime(LeapDay));
            // fff prints the 7 milliseconds as 007.
            Assert.Equal("2024-02-29 13:05:09 007", DateUnit.FormatDateTimefff(LeapDay));
            // A date without zero padding is normalised to yyyy-MM-dd. The object overload keeps
            // the milliseconds, and StrTodate reads yyyyMMdd.
            Assert.Equal("2024-02-29", DateUnit.FormatDate("2024-2-29"));
            Assert.Equal(new DateTime(2024, 2, 29), DateUnit.ToDate("2024-02-29"));
            Assert.Equal(LeapDay, DateUnit.ToDate((object)LeapDay));
            Assert.Equal("2017-12-23", DateUnit.StrTodate("20171223"));
            Assert.True(DateUnit.IsDate("2024-02-29"));
            // 2023 has no 29 February, so the date is refused.
            Assert.False(DateUnit.IsDate("2023-02-29"));
        }

        [Fact]
        public void UnreadableDatesFallBackToNow()
        {
            // Unreadable text falls back to the current time, so only the date part is compared.
            // StrTodate falls back to DefFormatDate.
            Assert.Equal(DateTime.Today, DateUnit.ToDate("not a date").Date);
            Assert.Equal(DateTime.Today, DateUnit.ToDate((object)"not a date").Date);
            Assert.Equal(DateUnit.DefFormatDate(), DateUnit.StrTodate("bad"));
        }

        [Fact]
        public void WeekAndMonth()
        {
            // 29 February 2024 is a Thursday.
            Assert.Equal("星期四", DateUnit.DayOfWeek(LeapDay));
            // 2024-01-06 is a Saturday and the 7th a Sunday, so the week number steps up on
            // Sunday.
            Assert.Equal(1, DateUnit.WeekOfYear(new DateTime(2024, 1, 6)));
            Assert.Equal(2, DateUnit.WeekOfYear(new DateTime(2024, 1, 7)));
            Assert.Equal(9, DateUnit.WeekOfYear(LeapDay));
            Assert.Equal(29, DateUnit.GetMonthLastDate(2024, 2));
            Assert.Equal(28, DateUnit.GetMonthLastDate(2023, 2));
        }

        [Fact]
        public void Differences()
        {
            DateTime end = LeapDay.AddHours(36);
            // 36 hours give 129600 seconds, 2160 minutes and 36 hours. Swapping the arguments
            // gives a negative result: -1.5 days.
            Assert.Equal(129600, DateUnit.DateDiffSeconds(LeapDay, end));
            Assert.Equal(2160, DateUnit.DateDiffMinutes(LeapDay, end));
            Assert.Equal(36, DateUnit.DateDiffHours(LeapDay, end));
            Assert.Equal(-1.5, DateUnit.DateDifDays(end, LeapDay));
        }

        [Fact]
        public void UnixTimeRoundTrips()
        {
            long stamp = DateUnit.DateTimeToUnixTime(LeapDay);
            // The round trip keeps the milliseconds, and formatting the stamp shows the same local
            // wall time.
            Assert.Equal(LeapDay, DateUnit.UnixTimeToDateTime(stamp));
            Assert.Equal("2024-02-29 13:05:09", DateUnit.FormatDateTimeUnixTime(stamp));
            Assert.Equal("2024-02-29", DateUnit.FormatDateUnixTime(stamp));
            // UnixTime() is read first, so the difference lies between -1000 and 0.
            Assert.InRange(DateUnit.UnixTime() - DateUnit.DateTimeToUnixTime(DateTime.Now), -1000, 0);
        }
    }
}
