/*
 * Static conversion and display helpers for a Web Forms UI. They include lenient parsers that turn
 * null or unparsable input into zero instead of throwing, a text cleaner that decodes a few HTML
 * entities and replaces apostrophes, padding helpers, and fixed-decimal formatting. The Number,
 * Price and Money overloads only choose the number of places, taken from the class constants, and
 * hand off to KeepDigit. KeepDigit builds a format of "0." followed by that many zeros. The
 * GridViewRowEventArgs overloads rewrite a cell or a TextBox of the given row in place. Parsing
 * uses the current culture throughout.
 */
using System;
using System.Web.UI.WebControls;

namespace System
{
    /// <summary>
    /// 文件功能描述：格式转换
    /// </summary>
    public class FormatCom
    {
        /// <summary>
        /// 日期格式：yyyy-MM-dd
        /// </summary>
        private const string Dateformat = "yyyy-MM-dd";
        /// <summary>
        /// 数量小数位：0
        /// </summary>
        private const int NumNumber = 0;
        /// <summary>
        /// 单价小数位：2
        /// </summary>
        private const int priceNumber =2;
        /// <summary>
        /// 金额小数位：2
        /// </summary>
        private const int MoneyNumber =2;
        //将字符转换成decimal
        public static decimal ToDecimal(string inStr)
        {
            // new decimal() is 0, so null returns 0 just as unparsable text does; TryParse accepts
            // group separators, so "1,234.5" gives 1234.5 under an English culture.
            decimal outDecimal = new decimal();
            if (inStr != null)
            {
                if (!Decimal.TryParse(inStr, out outDecimal))
                    return Decimal.Zero;
            }
            return outDecimal;
        }
        //将类型转成decimal
        public static decimal ToDecimal(object obj)
        {
            // The object is parsed through its ToString, so a boxed number and a numeric string
            // both work, while a DBNull gives "" and therefore 0.
            decimal outDecimal = new decimal();
            if (obj != null)
            {
                if (!Decimal.TryParse(obj.ToString(), out outDecimal))
                    return Decimal.Zero;
            }
            return outDecimal;
        }
        //将字符转换成int
        public static int ToInt(string inStr)
        {
            int outInt = 0;
            if (inStr != null)
            {
                // Text is cut at the first '.' only when something precedes it, so "12.9" gives 12
                // (truncated, not rounded) and "-3.7" gives -3. ".5" stays whole, fails to parse
                // and gives 0, as do values outside the int range.
                int index = inStr.IndexOf('.');
                if (index>0)
                {
                    inStr = inStr.Substring(0, index);
                }
                if (!int.TryParse(inStr, out outInt))
                    return 0;
            }
            return outInt;
        }
        //将Decimal转换成int
        public static int ToInt(decimal inDec)
        {
            // The decimal is formatted and then cut the same way, so 7.99m gives 7.
            return ToInt(inDec.ToString());
        }
        //将Double转换成int
        public static int ToInt(double dounumber)
        {
            // A large double formats in exponent form such as "1E+20", which does not parse, so
            // the result is 0.
            return ToInt(dounumber.ToString());
        }
        //将类型转成int
        public static int ToInt(object obj)
        {
            // Null gives 0, and any other object is parsed from its ToString with the same cut, so
            // a boxed 12.5 gives 12.
            if (obj == null)
                return 0;
            else
                return ToInt(obj.ToString());
        }
        //将字符转换成int
        public static int ToInt32(string inStr)
        {
            // Same steps as ToInt(string): cut at the first '.' after position 0, then parse, with
            // 0 on any failure.
            int outInt = 0;
            if (inStr != null)
            {
                int index = inStr.IndexOf('.');
                if (index > 0)
                {
                    inStr = inStr.Substring(0, index);
                }
                if (!int.TryParse(inStr, out outInt))
                    return 0;
            }
            return outInt;
        }
        //将Decimal转换成int
        public static int ToInt32(decimal inDec)
        {
            // The decimal, double and object overloads of ToInt32 all delegate to ToInt.
            return ToInt(inDec.ToString());
        }
        //将Double转换成int
        public static int ToInt32(double dounumber)
        {
            return ToInt(dounumber.ToString());
        }
        //将类型转成int
        public static int ToInt32(object obj)
        {
            if (obj == null)
                return 0;
            else
                return ToInt(obj.ToString());
        }
        //将字符转换成long
        public static long ToLong(string inStr)
        {

            long outLong = 0;
            if (inStr != null)
            {
                // Unlike ToInt, there is no cut at '.', so "12.5" fails and gives 0.
                if (!long.TryParse(inStr, out outLong))
                    return 0;
            }
            return outLong;
        }
//将Decimal转换成long
        public static long ToLong(decimal inDec)
        {
            long outLong = 0;
            string strsr = inDec.ToString();
            // This overload does cut at '.', so 12.9m gives 12, while the same value passed as
            // object to ToLong(object) gives 0.
            int index = strsr.IndexOf('.');
            if (index > 0)
            {
                strsr = strsr.Substring(0, index);
            }

            if (strsr != null)
            {
                if (!long.TryParse(strsr, out outLong))
                    return 0;
            }
            return outLong;
        }
        //将类型转成long
        public static long ToLong(object obj)
        {

            long outLong = 0;
            if (obj != null)
            {
                if (!long.TryParse(obj.ToString(), out outLong))
                    return 0;
            }
            return outLong;

        }
        //将字符转换成short
        public static short ToShort(string inStr)
        {
            short outShort = 0;
            if (inStr != null)
            {
                // Only whole numbers from -32768 to 32767 parse; anything else, including "1.0",
                // gives 0.
                if (!short.TryParse(inStr, out outShort))
                    return 0;
            }
            return outShort;
        }
        //将类型转成short
        public static short ToShort(decimal inDec)
        {

            short outshort = 0;
            string strsr = inDec.ToString();
            // Cut at '.' as in ToLong(decimal), so 300.7m gives 300 and 40000m gives 0.
            int index = strsr.IndexOf('.');
            if (index > 0)
            {
                strsr = strsr.Substring(0, index);
            }

            if (strsr != null)
            {
                if (!short.TryParse(strsr, out outshort))
                    return 0;

            }
            return outshort;
        }
        //将类型转成short
        public static short ToShort(object obj)
        {
            short outshort = 0;
            if (obj != null)
            {
                // There is no cut here, so a boxed 3.5 gives 0.
                if (!short.TryParse(obj.ToString(), out outshort))
                    return 0;
            }
            return outshort;
        }
 /// <summary>
        /// 将字符串中某些特殊字符转换为数据库的字符值
        /// </summary>
        /// <param name="str">待特殊化处理的参数</param>
        /// <returns>
        ///     返回特殊处理后的参数
        /// </returns>
        public static string String(string str)
        {
            // Null becomes "" rather than an exception.
            if (str != null)
            {
                // Replacements run in order. "&amp;" is decoded last, so "&amp;lt;" becomes "&lt;"
                // and is not decoded again.
                str = str.Replace("&nbsp;", " ");
                str = str.Replace("<br>", "\n");
                str = str.Replace("&gt;", ">");
                str = str.Replace("&lt;", "<");
                str = str.Replace("&quot;", "\"");
                str = str.Replace("&amp;", "&");
                // Doubled apostrophes collapse first, then every remaining apostrophe becomes the
                // full-width ＇. So "it''s" and "it's" both become "it＇s", and the output holds no
                // ASCII apostrophe.
                str = str.Replace("''", "'");
                str = str.Replace("'", "＇");
            }
            else
            {
                str = "";
            }
            return str;
        }
        /// <summary>
        /// 对String函数的重写方法
        /// </summary>
        /// <param name="str">待处理的字符串</param>
        /// <returns>返回处理后的字符串</returns>
        public static string ToString(string str)
        {
            // A static overload taking a string; it does not override object.ToString and only
            // forwards to String.
            return String(str);
        }
        /// <summary>
        /// 判断参数是否可以转换为Double类的值，即判断参数是否为浮点型数据（小数)
        /// </summary>
        /// <param name="strnum">待判断参数</param>
        /// <returns>如果参数可以转换Double类返回true，否则返回false</returns>
        public static bool IsReal(string strnum)
        {
            bool tf = false;
            try
            {
                Convert.ToDouble(strnum);
                tf = true;
            }
            catch
            {
                tf = false;
            }
            return tf;
        }
        /// <summary>
        /// 将一个string转换为double的通用代码
        /// </summary>
        /// <param name="str">要转换的string</param>
        /// <returns>转换后的double</returns>
        public static double ToDouble(string str)
        {
            // Null, empty and unparsable text all give 0, so a real 0 cannot be told apart from a
            // failed parse.
            if (str == null || str == "")
                return 0;
            double doubleVar=0;
            bool success = double.TryParse(str, out doubleVar);
            if (!success)
                return 0;
            return doubleVar;
        }
        /// <summary>
        /// 将一个object转换为double的通用代码
        /// </summary>
        /// <param name="obj">要转换的object</param>
        /// <returns>转换后的double</returns>
        public static double ToDouble(object obj)
        {            
            if (obj == null||obj.ToString()=="")
                return 0;
            double doubleVar = 0;
            bool success = double.TryParse(obj.ToString(), out doubleVar);
            if (!success)
                return 0;
            return doubleVar;
        }
        /// <summary>
        /// 增加num个空格
        /// </summary>
        /// <param name="num">要增加的空格数量</param>
        public static string LeftNull(int num)
        {
            string newstr = "";
            // A zero or negative num skips the loop and gives "".
            for (int i = 0; i < num; i++)
            {
                newstr += " ";
            }
            return newstr;
        }

        public static  string LeftNullStr(string str, int num)
        {
            string newstr = "";
            int strlen = str.Length;
            // Right-aligns str in a field num chars wide. Longer text keeps its last num chars
            // ("abcdef", 3 gives "def"), and shorter text is padded on the left ("ab", 4 gives "
            // ab").
            if (strlen > num)
            {
                return str.Substring(strlen-num,num);
            }
            else
            {
                newstr = LeftNull(num - strlen) + str ;
                return newstr;
            }
        }
        /// <summary>
        /// 增加num个零
        /// </summary>
        /// <param name="num">要增加的零的数量</param>
        public static string Leftzero(int num)
        {
            string newstr = "";
            for (int i = 0; i < num; i++)
            {
                newstr += "0";
            }
            return newstr;
        }

        public static string LeftzeroStr(string str, int num)
        {
            int strlen = str.Length;
            // Same layout with zeros: "7", 3 gives "007" and "12345", 3 gives "345"; text of
            // exactly num chars comes back unchanged through Substring(0, num).
            if (strlen < num)
            {
                return Leftzero(num - strlen) + str;
            }
            else
            {
                return  str.Substring(strlen - num, num);
            }

        }



        #region 数字格式显示及GridView里面的转换
        /// <summary>
        /// 小数显示格式转换，数量保留0位
        /// </summary>
        /// <param name="numStr">待转换object类型值</param>
        /// <returns>返回数量保留0位的数据</returns>
        public static string Number(object numStr)
        {
            // Goes through ToDecimal(object), so null or unparsable values show as "0".
            return KeepDigit(ToDecimal(numStr), NumNumber);
        }
        /// <summary>
        /// 小数显示格式转换，数量保留0位
        /// </summary>
        /// <param name="numStr">待转换double类型值</param>
        /// <returns>返回数量保留0位的数据</returns>
        public static string Number(double numStr)
        {
            // The cast to decimal throws OverflowException for NaN, infinity or values beyond the
            // decimal range.
            return KeepDigit((decimal)numStr, NumNumber);
        }
        /// <summary>
        /// 小数显示格式转换，数量保留0位
        /// </summary>
        /// <param name="numStr">待转换Nullable类型值</param>
        /// <returns>返回数量保留0位的数据</returns>
        public static string Number(Nullable<decimal> numStr)
        {
            decimal count = 0;
            if (numStr.HasValue)
            {
                count = numStr.Value;
            }

            // A Nullable<decimal> without a value is shown as zero.
            return KeepDigit(count, NumNumber);
        }
        /// <summary>
        /// 小数显示格式转换，数量保留0位
        /// </summary>
        /// <param name="numStr">待转换decimal类型值</param>
        /// <returns>返回数量保留0位的数据</returns>
        public static string Number(decimal numStr)
        {
            return KeepDigit(numStr, NumNumber);
        }
        /// <summary>
        /// 小数显示格式转换，数量保留0位
        /// </summary>
        /// <param name="numStr">待转换string类型值</param>
        /// <returns>返回数量保留0位的数据</returns>
        public static string Number(string numStr)
        {
            // KeepDigit(string, int) calls Trim on numStr, so this overload needs a non-null
            // string.
            return KeepDigit(numStr, NumNumber);
        }

        /// <summary>
        /// 改写GridView中的小数显示格式，数量保留0位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="cellNum">待改写的序号</param>
        public static void Number(GridViewRowEventArgs e, int cellNum)
        {
            // Rewrites the cell text of e.Row in place, with the parsing and zero fallback of
            // KeepDigit(GridViewRowEventArgs, int, int).
            KeepDigit(e, cellNum, NumNumber);
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，数量保留0位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="controlName">待改写的控件名（ID）</param>
        public static void Number(GridViewRowEventArgs e, string controlName)
        {
            KeepDigit(e, controlName, NumNumber);
        }
        /// <summary>
        /// 小数显示格式转换，单价保留2位
        /// </summary>
        /// <param name="numStr">待转换object类型值</param>
        /// <returns>返回单价保留2位的数据</returns>
        public static string Price(object numStr)
        {
            // Same path as Number(object) but with two places, so 3 becomes "3.00".
            return KeepDigit(ToDecimal(numStr), priceNumber);
        }
        /// <summary>
        /// 小数显示格式转换，单价保留2位
        /// </summary>
        /// <param name="numStr">待转换double类型值</param>
        /// <returns>返回单价保留2位的数据</returns>
        public static string Price(double numStr)
        {
            // The same double-to-decimal cast as in Number(double), with the same
            // OverflowException cases.
            return KeepDigit((decimal)numStr, priceNumber);
        }
        /// <summary>
        /// 小数显示格式转换，单价保留2位
        /// </summary>
        /// <param name="numStr">待转换Nullable类型值</param>
        /// <returns>返回单价保留2位的数据</returns>
        public static string Price(Nullable<decimal> numStr)
        {
            decimal count = 0 ;
            if(numStr.HasValue)
            {
                count = numStr.Value;
            }  
            return KeepDigit(count, priceNumber);
        }
        /// <summary>
        /// 小数显示格式转换，单价保留2位
        /// </summary>
        /// <param name="numStr">待转换decimal类型值</param>
        /// <returns>返回单价保留2位的数据</returns>
        public static string Price(decimal numStr)
        {
            return KeepDigit(numStr, priceNumber);
        }
        /// <summary>
        /// 小数显示格式转换，单价保留2位
        /// </summary>
        /// <param name="numStr">待转换string类型值</param>
        /// <returns>返回单价保留2位的数据</returns>
        public static string Price(string numStr)
        {
            return KeepDigit(numStr, priceNumber);
        }

        /// <summary>
        /// 改写GridView中的小数显示格式，单价保留2位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="cellNum">待改写的序号</param>
        public static void Price(GridViewRowEventArgs e, int cellNum)
        {

            // Rewrites the cell in place with two places, so a cell reading "4.5" becomes "4.50".
            KeepDigit(e, cellNum, priceNumber);
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，单价保留2位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="controlName">待改写的控件名（ID）</param>
        public static void Price(GridViewRowEventArgs e, string controlName)
        {
            KeepDigit(e, controlName, priceNumber);
        }

        /// <summary>
        /// 小数显示格式转换，金额保留2位
        /// </summary>
        /// <param name="numStr">待转换object类型值</param>
        /// <returns>返回金额保留2位的数据</returns>
        public static string Money(object numStr)
        {
            // Same path as Price(object); an unparsable value shows as "0.00".
            return KeepDigit(ToDecimal(numStr), MoneyNumber);
        }
        /// <summary>
        /// 小数显示格式转换，金额保留2位
        /// </summary>
        /// <param name="numStr">待转换double类型值</param>
        /// <returns>返回金额保留2位的数据</returns>
        public static string Money(double numStr)
        {
            return KeepDigit((decimal)numStr, MoneyNumber);
        }
        /// <summary>
        /// 小数显示格式转换，金额保留2位
        /// </summary>
        /// <param name="numStr">待转换Nullable类型值</param>
        /// <returns>返回金额保留2位的数据</returns>
        public static string Money(Nullable<decimal> numStr)
        {
            decimal count = 0;
            if (numStr.HasValue)
            {
                count = numStr.Value;
            }
            return KeepDigit(count, MoneyNumber);
        }
        /// <summary>
        /// 小数显示格式转换，金额保留2位
        /// </summary>
        /// <param name="numStr">待转换decimal类型值</param>
        /// <returns>返回金额保留2位的数据</returns>
        public static string Money(decimal numStr)
        {
            return KeepDigit(numStr, MoneyNumber);
        }
        /// <summary>
        /// 小数显示格式转换，金额保留2位
        /// </summary>
        /// <param name="numStr">待转换string类型值</param>
        /// <returns>返回金额保留2位的数据</returns>
        public static string Money(string numStr)
        {
            return KeepDigit(numStr, MoneyNumber);
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，金额保留2位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="cellNum">待改写的序号</param>
        public static void Money(GridViewRowEventArgs e ,int cellNum)
        {
            KeepDigit(e, cellNum, MoneyNumber);
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，金额保留2位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="controlName">待改写的控件名（ID）</param>
        public static void Money(GridViewRowEventArgs e, string controlName)
        {
            KeepDigit(e, controlName, MoneyNumber);
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，保留 count 位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="controlName">待改写的控件名（ID）</param>
        /// <param name="count">要改写小数点后位数</param>
        public static void KeepDigit(GridViewRowEventArgs e, string controlName,int count)
        {
            // The control must exist in the row and be a TextBox; otherwise the cast or the Text
            // access fails.
            TextBox textBox = (TextBox)e.Row.FindControl(controlName);
            string format = "0.";
            decimal number = 0;
            // Unparsable or empty text leaves number at 0, so the box then shows "0.00" for two
            // places.
            decimal.TryParse(textBox.Text.Trim(), out number);
            // The loop builds "0." plus count zeros, so count 2 gives "0.00", turning 3.14159 into
            // "3.14" and 5 into "5.00". Count 0 gives "0.", which prints no decimal point, so 12.6
            // shows as "13".
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            textBox.Text = number.ToString(format);
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，保留 count 位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="controlName">待改写的控件名（ID）</param>
        /// <param name="count">要改写小数点后位数</param>
        /// <param name="tf">是否取绝对值（true 取绝对值）</param>
        public static void KeepDigit(GridViewRowEventArgs e, string controlName, int count, bool tf)
        {
            TextBox textBox = (TextBox)e.Row.FindControl(controlName);
            string format = "0.";
            decimal number = 0;
            decimal.TryParse(textBox.Text.Trim(), out number);
            // With tf set, negatives are shown as their absolute value, so -3.5 with two places
            // becomes "3.50"; positive values are unchanged.
            if (tf && number < 0)
            {
                number = decimal.Negate(number);
            }
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            textBox.Text = number.ToString(format);
        }

        /// <summary>
        /// 改写GridView中的小数显示格式，保留 count 位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="cellNum">待改写的序号</param>
        /// <param name="count">要改写小数点后位数</param>
        public static void KeepDigit(GridViewRowEventArgs e,int cellNum,int count)
        {
            // cellNum indexes the row's Cells collection from 0, and an index past its end throws.
            string text = e.Row.Cells[cellNum].Text;
            string format = "0.";
            decimal number = 0;
            // Non-numeric cell text, for example a header or "&nbsp;", parses as 0 and shows as a
            // formatted zero.
            decimal.TryParse(text.Trim(), out number);
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            e.Row.Cells[cellNum].Text = number.ToString(format);
            if (e.Row.Cells[cellNum].Text == "")
            {
                e.Row.Cells[cellNum].Text = "0";
            }
        }
        /// <summary>
        /// 改写GridView中的小数显示格式，保留 count 位
        /// </summary>
        /// <param name="e">GridViewRowEventArgs</param>
        /// <param name="cellNum">待改写的序号</param>
        /// <param name="count">要改写小数点后位数</param>
        /// <param name="tf">是否取绝对值（true 取绝对值）</param>
        public static void KeepDigit(GridViewRowEventArgs e, int cellNum, int count,bool tf)
        {
            string text = e.Row.Cells[cellNum].Text;
            string format = "0.";
            decimal number = 0;
            decimal.TryParse(text.Trim(), out number);
            // tf flips the sign of negatives only, as in the TextBox overload.
            if (tf&& number <0)
            {
                number = decimal.Negate(number);
            }
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            e.Row.Cells[cellNum].Text = number.ToString(format);
            if (e.Row.Cells[cellNum].Text == "")
            {
                e.Row.Cells[cellNum].Text = "0";
            }
        }
        /// <summary>
        /// 数字小数点后保留count位
        /// </summary>
        /// <param name="numStr">数字</param>
        /// <param name="count">保留的小数点后的位数</param>
        public static string KeepDigit(string numStr, int count)
        {
            string format = "0.";
            decimal number = 0;
            // Same format rules as the GridView overloads; unparsable text shows as zero, so "abc"
            // with two places gives "0.00".
            decimal.TryParse(numStr.Trim(),out number);
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            return number.ToString(format);
        }
        /// <summary>
        /// 数字小数点后保留count位
        /// </summary>
        /// <param name="inDecdecimal">数字</param>
        /// <param name="count">保留的小数点后的位数</param>
        public static string KeepDigit(decimal inDecdecimal, int count)
        {
            string format = "0.";
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            // The decimal is rounded to count places while formatting, so 2.346m with count 2
            // gives "2.35".
            return inDecdecimal.ToString(format);
        }
        /// <summary>
        /// 数字小数点后保留count位
        /// </summary>
        /// <param name="indouble">数字</param>
        /// <param name="count">保留的小数点后的位数</param>
        public static string KeepDigit(double indouble, int count)
        {
            string format = "0.";
            for (int i = 0; i < count; i++)
            {
                format = format + "0";
            }
            // Formats the double the same way; count 1 gives "0.0", so 0.26 shows "0.3".
            return indouble.ToString(format);
        }
        #endregion
    }
}
