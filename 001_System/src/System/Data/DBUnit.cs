/*
 * Static helpers for checking query results and building date-range SQL fragments. HasRow tells
 * whether a DataSet's first table or a DataTable holds rows. The two DateTime* methods parse date
 * text with DateUnit, widen the range by a day, and format both ends through DBAccess.DateStr, so
 * their output follows DBAccess.DataDType. DBCanUsed returns the licence check's answer, and
 * OutDateTime is a settable DateTime set from fixed text when the type is first used.
 */
using EC.Licence;
using System;
using System.Data;
namespace System.Data
{
    public class DBUnit
    {
        public static bool DBCanUsed()
            {
                return LicenceManager.LicenceCanUsed();
            }

        /// <summary>
        /// 判断DataSet是否有数据
        /// </summary>
        /// <param name="ds">数据集</param>
        public static bool HasRow(DataSet ds)
        {
            // Only the first table is checked, so rows in later tables of the DataSet do not
            // count.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 判断DataTable是否有数据
        /// </summary>
        /// <param name="dt">数据表</param>
        public static bool HasRow(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 输入起始日期和当前时间，输出和数据库有关的查询sql语句
        /// </summary>
        /// <param name="ConnectionStr">数据库类型</param>
        /// <param name="ColumnsName">列名</param>
        /// <param name="FromDate">起始日期</param>
        /// <param name="ToDate">终止日期</param>
        /// <param name="isDatetime">包含微秒</param>
        /// <returns>标准sql语句 """ between ... and ..."""</returns>
        public static string DateTimeBetween(string ConnectionStr, string ColumnsName, string FromDate, string ToDate, bool isDatetime)
        {
            // Empty text at either end gives an empty fragment, so callers can append the result
            // without a test of their own; null does not equal "" here and is passed on to
            // DateUnit.ToDate.
            if (FromDate == "") return "";
            if (ToDate == "") return "";

            string retStr = "";
            DateTime F_Date;
            DateTime T_Date;
            try
            {
                F_Date = DateUnit.ToDate(FromDate);
                T_Date = DateUnit.ToDate(ToDate);

                // With isDatetime, the end becomes the midnight after ToDate's day: 14:30 on day D
                // gives 00:00 on day D+1, so all of day D is included. Otherwise the start moves
                // one day earlier, from 00:00 on day D to 00:00 on day D-1, and the end stays as
                // given.
                if (isDatetime)
                {
                    T_Date = T_Date.Date.AddDays(1);
                }
                else
                {
                    F_Date = F_Date.AddDays(-1);
                }
            }
            catch (FormatException)
            {
                return "";
            }

            // ConnectionStr is written verbatim in front of the column name, and each DateStr
            // result is placed inside single quotes.
            retStr = " {0}  {1}  Between '{2}' and '{3}' ";
            retStr = String.Format(retStr, ConnectionStr, ColumnsName,
                DBAccess.DateStr(F_Date), DBAccess.DateStr(T_Date));

            return retStr;
        }

        /// <summary>
        /// 输入起始日期和当前时间，输出和数据库有关的查询sql语句
        /// </summary>
        /// <param name="ConnectionStr">数据库类型</param>
        /// <param name="ColumnsName">列名</param>
        /// <param name="FromDate">起始日期</param>
        /// <param name="ToDate">终止日期</param>
        /// <returns>标准sql语句 """ > ... and ... < ..."""</returns>
        public static string DateTimeBetweenNoBetween(string ConnectionStr, string ColumnsName, string FromDate, string ToDate)
        {
            if (FromDate == "") return "";
            if (ToDate == "") return "";

            string retStr = "";
            DateTime F_Date;
            DateTime T_Date;
            try
            {
                F_Date = DateUnit.ToDate(FromDate);
                T_Date = DateUnit.ToDate(ToDate);
                // The end always moves to the midnight after ToDate's day and both comparisons are
                // strict, so a row exactly at FromDate is left out while all of ToDate's day is
                // included.
                T_Date = T_Date.Date.AddDays(1);
            }
            catch (FormatException)
            {
                return "";
            }

            retStr = " {0}  {1}  > '{2}' and  {3}  < '{4}' ";
            retStr = String.Format(retStr, ConnectionStr, ColumnsName,
               DBAccess.DateStr(F_Date), ColumnsName, DBAccess.DateStr(T_Date));

            return retStr;
        }

        /// <summary>
        /// 失效时间
        /// </summary>
        public static DateTime OutDateTime { get; set; } = DateUnit.ToDate("2030-01-05");
    }
}
