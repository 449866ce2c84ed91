/*
 * Static validators that test a string against a fixed pattern and return a bool. They cover
 * e-mail, whole numbers, signed decimals, mobile and landline phone numbers, and dotted IPv4
 * addresses. They also check 18- or 15-digit ID numbers for digits, region prefix, birth date and,
 * for 18 digits, a check character. The regex checks trim the input and return false for null or
 * empty, while CheckIp and CheckIDCard use the string as given.
 */
using System;
using System.Text.RegularExpressions;

namespace System
{
    /// <summary>
    /// 文件功能描述：验证类
    /// </summary>
    public class VerifyUnit
    {
        /// <summary>
        /// 验证字符串是否为Email格式
        /// </summary>
        /// <param name="EmailStr">要检查的字符串</param>
        /// <returns>是Email格式,返回true. 不是Email格式，返回false</returns>
        public static bool IsEmail(string EmailStr)
        {
            string regexString = @"^[a-zA-Z0-9]+([_\-\.][a-zA-Z0-9]+)*@[a-zA-Z0-9]+([_\-\.][a-zA-Z0-9]+)*\.[a-zA-Z]{2,}$";

            if (EmailStr == "" || EmailStr == null)
            {
                return false;
            }
            else
            {
                Regex rg = new Regex(regexString, RegexOptions.Compiled|RegexOptions.IgnoreCase);

                if (rg.IsMatch(EmailStr.Trim()))
                {
                    return true;
                }
                else return false;
            }
        }
        /// <summary>
        /// 验证字符串是否为数字格式
        /// </summary>
        /// <param name="NumberStr">要检查的字符串</param>
        /// <returns>是数字格式,返回true. 不是数字格式，返回false</returns>
        public static bool IsNumber(string NumberStr)
        {
            // Only non-negative integers without leading zeros match: "0" and "120" pass, while
            // "007", "-1" and "1.5" fail.
            Regex rg = new Regex(@"^(0|[1-9][0-9]*)$", RegexOptions.Compiled|RegexOptions.IgnoreCase);
            if (NumberStr != null && NumberStr != "")
            {
                if (rg.IsMatch(NumberStr.Trim()))
                {
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 验证字符串是否为货币格式
        /// </summary>
        /// <param name="DecimalStr">要检查的字符串</param>
        /// <returns>是货币格式,返回true. 不是货币格式，返回false</returns>
        public static bool IsDecimal(string DecimalStr)
        {
            // An optional minus, digits, and an optional fraction with at least one digit: "-3.5"
            // matches, "3." and ".5" do not.
            Regex rg = new Regex(@"^(-?\d+)(\.\d+)?$", RegexOptions.Compiled|RegexOptions.IgnoreCase);
            if (DecimalStr != null && DecimalStr != "")
            {

                if (rg.IsMatch(DecimalStr.Trim()))
                {
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 验证字符串是否为手机号格式
        /// </summary>
        /// <param name="MobileStr">要检查的字符串</param>
        /// <returns>是手机号格式,返回true. 不是手机号格式，返回false</returns>
        public static bool IsMobile(string MobileStr)
        {
            // Exactly eleven digits, starting with 1 followed by 3, 5, 7 or 8.
            Regex rg = new Regex("^1[3578]\\d{9}$",  RegexOptions.Compiled|RegexOptions.IgnoreCase);
            if (MobileStr != "" && MobileStr != null)
            {
                if (rg.IsMatch(MobileStr.Trim()))
                {
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 验证字符串是否为固定电话格式
        /// </summary>
        /// <param name="TelStr">要检查的字符串</param>
        /// <returns>是固定电话格式,返回true. 不是固定电话格式，返回false</returns>
        public static bool IsTel(string TelStr)
        {
            // An optional "+86" and one whitespace, then a 3- or 4-digit area code, a hyphen and 7
            // or 8 digits, as in "010-12345678"; a number without the hyphen fails.
            Regex rg = new Regex("^(\\+86\\s{1,1})?((\\d{3,4}\\-)\\d{7,8})$",  RegexOptions.Compiled|RegexOptions.IgnoreCase);
            if (TelStr != "" && TelStr != null)
            {
                if (rg.IsMatch(TelStr.Trim()))
                {
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 验证字符串是否为Ip格式
        /// </summary>
        /// <param name="ip">要检查的字符串</param>
        /// <returns>是Ip格式,返回true. 不是Ip格式，返回false</returns>
        public static bool CheckIp(string ip)  /* 检测字符串是否匹配IP格式 */
        {
            bool isIp = false;
            Regex reg = new Regex(@"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$");
            if (reg.IsMatch(ip))
            {
                isIp = true;
            }
            return isIp;
        }
        /// <summary>
        /// 验证身份证是否有效 
        /// </summary>
        /// <param name="Id">要验证的字符串</param> 
        /// <returns>是身份证格式为true，不是身份证格式为false</returns> 
        public static bool CheckIDCard(string Id)
        {
            if (Id.Length == 18)
            {
                return CheckIDCard18(Id);
            } //18位复核
            else if (Id.Length == 15)
            {
                return CheckIDCard15(Id);
            } //15位复核
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 验证18位身份证
        /// </summary>
        /// <param name="Id">要验证的字符串</param> 
        /// <returns>是身份证格式为true，不是身份证格式为false</returns> 
        private static  bool CheckIDCard18(string Id)
        {
            long n = 0;
            // The first 17 characters must be digits with a nonzero first digit (at least 10^16),
            // and the whole string with x or X replaced by 0 must parse, so the last character is
            // a digit or x.
            if (long.TryParse(Id.Remove(17), out n) == false || n < Math.Pow(10, 16) || long.TryParse(Id.Replace('x', '0').Replace('X', '0'), out n) == false)
            {
                return false;
            }//数字验证
            string address ="11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            // Id.Remove(2) is two digits here, so IndexOf can only match one of the two-digit
            // codes between the x separators.
            if (address.IndexOf(Id.Remove(2)) == -1)
            {
                return false;
            }//省份验证
            // The yyyyMMdd digits at positions 6 to 13 become yyyy-MM-dd before parsing, so an
            // impossible date such as 19990230 fails.
            string birth = Id.Substring(6, 8).Insert(6, "-").Insert(4, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParse(birth, out time) == false)
            {
                return false;
            }//生日验证
            string[] arrVarifyCode ="1,0,x,9,8,7,6,5,4,3,2".Split(',');
            string[] Wi ="7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2".Split(',');
            char[] Ai = Id.Remove(17).ToCharArray();
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
            }
            int y = -1;
            // The weighted sum of the first 17 digits, taken mod 11, indexes arrVarifyCode: a
            // remainder of 9 requires "3" and 2 requires "x", and the last character is
            // lower-cased so "X" also matches.
            Math.DivRem(sum, 11, out y);
            if (arrVarifyCode[y] != Id.Substring(17, 1).ToLower())
            {
                return false;
            }//校验码验证
            return true;//符合GB11643-1999标准
        }
        /// <summary>
        /// 验证15位身份证
        /// </summary>
        /// <param name="Id">要验证的字符串</param> 
        /// <returns>是身份证格式为true，不是身份证格式为false</returns> 
        private static  bool CheckIDCard15(string Id)
        {
            long n = 0;
            // All 15 characters must be digits with a nonzero first digit.
            if (long.TryParse(Id, out n) == false || n < Math.Pow(10, 14))
            {
                return false;
            }//数字验证
            string address ="11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            if (address.IndexOf(Id.Remove(2)) == -1)
            {
                return false;
            }//省份验证
            // The 6 birth digits yyMMdd become yy-MM-dd, read in that order whatever the culture.
            string birth = Id.Substring(6, 6).Insert(4, "-").Insert(2, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParseExact(birth, "yy-MM-dd", Globalization.CultureInfo.InvariantCulture, Globalization.DateTimeStyles.None, out time) == false)
            {
                return false;
            }//生日验证
            return true;//符合15位身份证标准
        }
    }
}
