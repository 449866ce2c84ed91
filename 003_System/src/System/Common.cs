/*
 * Static helpers that store and read string values under one subkey of
 * HKEY_LOCAL_MACHINE\SOFTWARE, read application settings, and turn text into hex text and back.
 * They also measure and cut strings where characters above 128 count double, spell a decimal
 * amount in Chinese capital numerals, and build random codes. The methods hold no state; the two
 * registry methods meet only through the subkey name KeyFile. StrToHex with HextoStr and ToHex
 * with UnHex form pairs, where the output of one is the input of the other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Management;
using System.Security.Cryptography;

namespace System
{
    /// <summary>
    /// 文件功能描述：公共的基础函数
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Name of the subkey under HKEY_LOCAL_MACHINE\SOFTWARE that WtRegedit writes and
        /// GetRegistMsg reads, so both see the same values.
        /// </summary>
        private const string KeyFile = "myEasy";
        /// <summary>
        /// 写注册表
        /// </summary>
        /// <param name="key">键名</param>
        /// <param name="tovalue">值名</param>
        /// <returns></returns>
        public static bool WtRegedit(string key, string tovalue)
        {
            // Opening SOFTWARE for writing needs rights the process may lack; that and any other
            // failure land in the catch and give false instead of an exception.
            try
            {
                RegistryKey rkLocalMachine = Registry.LocalMachine;
                //打开HKey_Local_Machine下的SOFTWARE  
                using (RegistryKey rkSoftware = rkLocalMachine.OpenSubKey("SOFTWARE", true))
                using (RegistryKey rkEasy = rkSoftware.CreateSubKey(KeyFile))
                //获取SOFTWARE下面名字为KeyFile的子键,如果没有，则创建它  
                rkEasy.SetValue(key, tovalue); //给该子键的key赋值为tovalue  
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取注册表的信息
        /// </summary>
        /// <param name="key">key键名</param>
        /// <returns></returns>
        public static string GetRegistMsg(string key)
        {
            string msg = "";
            // A missing subkey leaves msg empty. A missing value makes GetValue return null, and
            // the ToString call then throws into the empty catch, so the caller also gets "".
            try
            {
                RegistryKey rkLocalMachine = Registry.LocalMachine;
                //打开HKey_Local_Machine下的SOFTWARE  
                using (RegistryKey rkSoftware = rkLocalMachine.OpenSubKey("SOFTWARE"))
                using (RegistryKey rkEasy = rkSoftware.OpenSubKey(KeyFile))
                if (rkEasy != null)
                {
                    msg = rkEasy.GetValue(key).ToString();
                }
            }
            catch (Exception)
            {
            }
            return msg;
        }
        /// <summary>
        /// 得到配置文件中相应的值
        /// </summary>
        /// <param name="key">键名</param>
        /// <returns>键值</returns>
        public static string GetConfiguration(string key)
        {
            // AppSettings returns null, not an exception, when the key is absent.
            return ConfigurationManager.AppSettings[key];
        }
        /// <summary>
        /// 将唯一的字符串转换16进制空格隔开的表示
        /// </summary>
        /// <param name="str">要转换为Hex的原始数据</param>
        /// <returns>返回转换结果</returns>
        public static string StrToHex(string str)
        {
            string key = "";
            // Each char is one UTF-16 code unit written in uppercase hex without padding, so "A\n"
            // gives "41 A" and an empty string gives "".
            char[] c = str.ToCharArray();
            foreach (char c1 in c)
            {                   //获取一个一个的值,转换为16进制进行输出
                int a = Convert.ToInt32(c1);
                string s = String.Format("{0:X}", a);
                if (key == "")
                {
                    key = s;
                }
                else
                {              //转为16进制
                    key = key + " " + s;
                }
            }

            return key;
        }
        /// <summary>
        /// 将16进制的空格隔开的表达转换成字符串
        /// </summary>
        /// <param name="HexStr">要转换的16进制字符串</param>
        /// <returns>转换的结果</returns>
        public static string HextoStr(string HexStr)
        {
            string Reads = "";
            // Pieces must be separated by exactly one space; two spaces in a row yield an empty
            // piece that Convert.ToInt32 cannot parse, and the exception reaches the caller.
            string[] Chars = HexStr.Split(' ');
            foreach (string strs in Chars)
            {               //转换为10进制
                int a = Convert.ToInt32(strs, 16);
                // ConvertFromUtf32 takes a full code point, so "4E2D" becomes "中", while values in
                // the surrogate range throw.
                string s = char.ConvertFromUtf32(a);
                //追加
                Reads += s;
            }

            return Reads;
        }
        /// <summary>
        /// 将一个字符转抓换16进制字符串
        /// </summary>
        /// <param name="s">原始字符</param>
        /// <param name="charset">编码</param>
        /// <param name="fenge">是否每字符用逗号分隔</param>
        /// <returns>返回16进制字符</returns>
        public static string ToHex(string s, string charset, bool fenge)
        {
            // The padding goes by character count, not byte count: "abc" becomes "abc " before
            // encoding, so with UTF-8 and fenge set the result is "61,62,63,20".
            if ((s.Length % 2) != 0)
            {
                s += " ";//空格
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            byte[] bytes = chs.GetBytes(s);
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte is printed as two digits, so 0x0A becomes "0a". The whole result is
                // lower-cased.
                str += string.Format("{0:X2}", bytes[i]);
                if (fenge && (i != bytes.Length - 1))
                {
                    str += string.Format("{0}", ",");
                }
            }
            return str.ToLower();
        }
        /// <summary>
        /// 将16进制字符转换为字符
        /// </summary>
        /// <param name="hex">16进制字符</param>
        /// <param name="charset">编码</param>
        /// <returns>返回一个字符</returns>
        public static string UnHex(string hex, string charset)
        {
            if (hex == null)
                throw new ArgumentNullException("hex");
            // Commas, newlines, backslashes and spaces between byte pairs are dropped, so "61,62"
            // with UTF-8 gives "ab".
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\\", "");
            hex = hex.Replace(" ", "");
            if (hex.Length % 2 != 0)
            {
                // A lone last digit is read as a byte of its own.
                hex = hex.Insert(hex.Length - 1, "0");
            }
            // 需要将 hex 转换成 byte 数组。
            byte[] bytes = new byte[hex.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {                   // 每两个字符是一个 byte。                    
                    // Any pair that is not two hex digits becomes an ArgumentException naming the
                    // hex parameter.
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2),
                    System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {                   // Rethrow an exception with custom message.                    
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            return chs.GetString(bytes);
        }
        /// <summary>
        /// 删除代码
        /// </summary>
        /// <param name="InStr">字符串</param>
        /// <returns>返回处理后的字符串</returns>
        public static string DelStr(string InStr)
        {
            string OutStr = "";

            // Inside the character class the commas are literal, so besides the control characters
            // U+0001 to U+001F and the null character, every comma is removed as well.
            OutStr = Regex.Replace(InStr, @"[\u0001-\u001F,\0,�]", "" );
            return OutStr;
        }
        /// <summary>
        /// 获取字符串的longt
        /// </summary>
        /// <param name="Instr">字符串</param>
        /// <returns>返回字符串的longt长度</returns>
        public static int GetGB2312Len(string Instr)
        {
            // GB2312 encodes ASCII in one byte and Chinese characters in two, so "ab中" gives 4.
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            return gb2312.GetBytes(Instr).Length;
        }
        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="str">原始字符</param>
        /// <param name="len">要截取的长度</param>
        /// <returns>返回截取后的字符结果</returns>
        public static string SubString(string str, int len)
        {
            // Null, empty or a negative len gives ""; len 0 on a non-empty string also gives ""
            // through Substring(0, 0).
            if (str == null || str.Length == 0 || len < 0)
            {
                return string.Empty;
            }
            int strlen = str.Length;
            int sublen = 0;
            // len is a width budget, and each character above 128 lowers it by one more, so it
            // costs two. For "中文ab" and len 3, len drops to 2 after "中" and to 1 after "文", the
            // loop stops at sublen 2, and "中文" is returned.
            while (sublen < len && sublen < strlen)
            {
                // A wide character met when one unit of budget is left is still taken, so "ab中"
                // with len 3 is returned whole at width 4.
                if (str[sublen] > 128)
                {
                    len--;
                }
                sublen++;
            }
            if (sublen < strlen)
            {
                return str.Substring(0, sublen);
            }
            else
            {
                return str;
            }
        }
        /// <summary>
        /// 通过递归把大于规定长度的字符串分割为字符串数组
        /// </summary>
        /// <param name="str">待处理的字符串</param>
        /// <param name="length">规定的长度</param>
        /// <param name="list">字符串数组</param>
        public static void GetSubStringList(string str, int length, List<string> list)
        {
            string newStr = "";
            // Encoding.Unicode is UTF-16 little-endian, two bytes per char with the high byte at
            // each odd index; a zero there means the char is below 256 and counts as narrow.
            byte[] byStr = Encoding.Unicode.GetBytes(str);
            // length is compared with the byte count, twice the char count, so only strings
            // shorter than length/2 chars are added whole; an empty rest is not added.
            if (length > byStr.Length)
            {
                string temp = str;
                if (temp != "")
                    list.Add(temp);
            }
            else
            {
                int zeroLength = 0;
                for (int i = 0; i < length * 2 && i < str.Length * 2; i++)
                {
                    if (i % 2 != 0 && byStr[i] == 0)
                        zeroLength++;
                }
                // The chunk size in chars is the narrow count among the first length chars plus
                // half the remainder, rounded down. For "中文ab" and length 4, two narrow chars give
                // 2 + 1 = 3, so "中文a" is added and the recursion adds "b" whole.
                zeroLength += (int)Math.Floor((decimal)(length - zeroLength) / 2);
                if (zeroLength > str.Length)
                {
                    zeroLength = str.Length;
                }
                string strStart = str.Substring(0, zeroLength);
                newStr = str.Substring(zeroLength);
                list.Add(strStart);
                // Chunks are appended in order to the caller's list, which is not cleared first.
                GetSubStringList(newStr, length, list);
            }
        }
        /// <summary>
        /// 小写数字转换为大写中文
        /// </summary>
        /// <param name="Money">需要转化的数字</param>
        /// <returns>大写中文</returns>
        public static string GetNumToCNNum(decimal Money)
        {
            string mynum = "";
            string mych = "";
            int MNLen = 0;
            int sNum = 0;
            string sBig = "";
            string sSmall = "";
            decimal iSumNum;
            iSumNum = 0;
            int i = 0;
            //[1]传入参数的本身值
            string MSValue = "";
            string MSReValue = "";

            iSumNum = Money;

            if (Money > 0)
            {
                // "#.00" rounds to cents before the digits are taken. A negative amount keeps its
                // minus sign in the string, so multiplying by -1 gives the positive value, while
                // the sign itself survives in iSumNum.
                Money = Convert.ToDecimal(Money.ToString("#.00"));
            }
            else
            {
                Money = Convert.ToDecimal(Money.ToString("#.00")) * -1;
            }

            mynum = "零壹贰叁肆伍陆柒捌玖";
            // Units are read from the right: the last digit takes index 0 (分), the one before it
            // 角, then 元, up to index 14, which is why the limit below allows at most 15 digits.
            mych = "分角元拾佰仟万拾佰仟亿拾佰仟万";
            //[2]传入的参数，如果大于等于万亿，返回“-------”
            if (Money > 9999999999999.99M)
            {
                return "-------";
            }
            //[3]传入的参数乘以100取整数后，把它复制为字符串类型，并把归值给字符串型变量MSValue
            MSValue = (Money * 100).ToString("#");
            //[4]求出字符串的长度，赋于数字型变量MNLen
            MNLen = MSValue.Length;
            //[5]通过循环把传入参数一位一位的按字符串进行代换，小写金额转换大写
            i = 0;
            while (i <= MNLen - 1)
            {
                //[5.1]先求出第I位的数字，并赋于数字型变量sNum
                sNum = Convert.ToInt32(MSValue.Substring(i, 1));
                //[5.2]把第I位的数据数字在数据字符串MYNum中对应的值赋于小数金额变量 sBig
                sBig = mynum.Substring(sNum, 1);
                //[5.3]把相应数位的单位赋于小数金额的单位变量 SSmall
                sSmall = mych.Substring(MNLen - i - 1, 1);
                if (sBig != "零")
                {
                    MSReValue = MSReValue + sBig + sSmall;
                }
                else
                {
                    // sBig is always 零 on this branch, so the test always holds and trailing 零 are
                    // dropped before deciding what to add.
                    if (sSmall == "亿" || sSmall == "万" || sSmall == "元" || sBig == "零")
                    {
                        while (MSReValue.Substring(MSReValue.Length - 1, 1) == "零")
                        {
                            MSReValue = MSReValue.Substring(0, MSReValue.Length - 1);
                        }
                    }
                    // 亿 and 元, and 万 unless it directly follows 亿, are written even when their
                    // digit is zero; 100000 thus reads 壹拾万元 before the final step.
                    if (sSmall == "亿" || (sSmall == "万" && MSReValue.Substring(MSReValue.Length - 1, 1) != "亿") || sSmall == "元")
                    {
                        MSReValue = MSReValue + sSmall;
                    }
                    else
                    {
                        // Other zero digits add a single 零; runs of zeros collapse because the
                        // strip above runs first.
                        if (MSReValue.Substring(MSReValue.Length - 2, 2).Substring(0, 1) == "零" || MSReValue.Substring(MSReValue.Length - 1, 1) != "亿")
                        {
                            MSReValue = MSReValue + sBig;
                        }
                    }
                }
                i = i + 1;
            }

            // Trailing 零 are removed, and 整 is added when the text ends at 元 or 角, so 105.5
            // becomes 壹佰零伍元伍角整.
            if (MSReValue.Length > 1)
            {
                while (MSReValue.Substring(MSReValue.Length - 1, 1) == "零")
                {
                    MSReValue = MSReValue.Substring(0, MSReValue.Length - 1);
                }

                if (MSReValue.Substring(MSReValue.Length - 1, 1) == "元" || MSReValue.Substring(MSReValue.Length - 1, 1) == "角")
                {
                    MSReValue = MSReValue + "整";
                }
            }
            if (iSumNum > 0)
            {
                return MSReValue;
            }
            else if (iSumNum < 0)
            {
                return "负" + MSReValue;
            }
            else
            {
                return "零元整";
            }
        }
        /// <summary>
        /// 生成指定个数随机数 
        /// </summary>
        /// <param name="codeCount">验证码需要生成的个数</param>
        /// <returns>返回验证码</returns>
        public static string GetCheckCode(int codeCount)
        {
            string str = string.Empty;
            using (RandomNumberGenerator rd = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < codeCount; i++)
                {
                    char c;
                    rd.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit, so g is never negative and
                    // the remainders below stay in range; a codeCount of zero or less gives "".
                    int g = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                    // The parity of g chooses between a digit and an uppercase letter from
                    // 'A'..'Z'; the rest of g picks which one.
                    if (g % 2 == 0)
                    {
                        c = (char)('0' + (char)(g / 2 % 10));
                    }
                    else { c = (char)('A' + (char)(g / 2 % 26)); }
                    str += c.ToString();
                }
            }
            return str;
        }
    }
}
