/*
 * Two string-encoding schemes. ToPasswordOld rotates letters and digits, chains them through an
 * XOR step and emits uppercase hex; it takes no key and this class has no reverse for it. Encode
 * and Decode run DES over UTF-8 text with Base64 output, deriving the 8-byte key and IV from the
 * MD5 hex digest of a key string through MD5Key. The one-argument overloads use the static KEY_64,
 * and both methods return null after logging any exception.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Web;
using System.IO;
using System.Security.Cryptography;

namespace System
{
    public class SecurityUnit
    {
        public SecurityUnit()
        {
        }

        /// <summary>
        /// The default key string for the one-argument Encode and Decode, also used whenever Encode
        /// receives a null or empty key.
        /// </summary>
        private static string KEY_64 = "KEY_PLACEHOLDER";

        private static string Upchar(char mykey)
        {

            // Rotates a lowercase letter forward by 7 within a-z: 'a' becomes 'h', and 'x' (120)
            // gives 127, above 'z' (122), so 26 is subtracted to reach 'e'.
            int max = (int)'z';
            int mychar = (int)mykey + 7;

            if (mychar > max)
            {
                mychar = mychar - 26;
            }

            return Convert.ToChar(mychar).ToString();

        }

        private static string UpcharA(char mykey)
        {

            // Applies the same rotation to uppercase letters by 5: 'Z' (90) gives 95, which wraps
            // to 69, 'E'.
            int max = (int)'Z';
            int mychar = (int)mykey + 5;

            if (mychar > max)
            {
                mychar = mychar - 26;
            }

            return Convert.ToChar(mychar).ToString();

        }

        private static string Upint(char mykey)
        {

            // Rotates digits by 3 modulo 10: '8' (56) gives 59, above '9' (57), which wraps to 49,
            // '1'.
            int max = (int)'9';
            int mychar = (int)mykey + 3;

            if (mychar > max)
            {
                mychar = mychar - 10;
            }

            return Convert.ToChar(mychar).ToString();

        }

        private static string Encrypt(string instr, int key)
        {

            string keyencode = "";
            int len = instr.Length;
            for (int i = 1; i < len + 1; i++)
            {
                char mychar = instr[i - 1];
                // Each character is XORed with a running key. The first uses the key argument, and
                // each later one uses the previous input character's code plus its 1-based
                // position, so after 'h' (104) at position 1 the next key is 105.
                mychar = Convert.ToChar((int)mychar ^ key);
                keyencode += mychar.ToString();
                key = (int)instr[i - 1] + i;
            }
            return keyencode;
        }

        /// <summary>
        /// Pads on the left with zeros when the text is shorter and drops leading characters when
        /// it is longer; GetHexStr uses the trimming branch to turn %XX into XX.
        /// </summary>
        private static string GetformatStrLen(string instr, int len)
        {

            string resreg = "";
            int i = instr.Length;

            if (i < len)
            {
                resreg = instr;
                for (int j = 0; j < len - i; j++)
                {
                    resreg = "0" + resreg;
                }
            }
            else if (i > len)
            {
                resreg = instr.Remove(0, i - len);
            }
            return resreg;
        }


        private static string GetHexStr(string inStr)
        {

            string resreg = "";
            int i = inStr.Length;
            for (int j = 0; j < i; j++)
            {
                char mychar = inStr[j];
                // Uri.HexEscape yields a percent sign followed by two uppercase hex digits, so
                // each character contributes exactly two digits after trimming.
                resreg += GetformatStrLen(Uri.HexEscape(mychar), 2);
            }
            return resreg;
        }

        public static string ToPasswordOld(string inpwd)
        {

            string keyencode = "";


            // Spaces at both ends are trimmed, and characters other than ASCII letters and digits
            // are dropped without replacement, so ab-1 and ab1 encode the same.
            inpwd = inpwd.Trim();
            int i = inpwd.Length;
            for (int j = 0; j < i; j++)
            {
                char mychar = inpwd[j];
                if (mychar >= 'a' && mychar <= 'z')
                {
                    keyencode += Upchar(mychar);
                }
                else if (mychar >= 'A' && mychar <= 'Z')
                {
                    keyencode += UpcharA(mychar);
                }
                else if (mychar >= '0' && mychar <= '9')
                {
                    keyencode += Upint(mychar);
                }
            }

            // Trace for input a: the rotation gives 'h' (104), 104 XOR 123 is 19, and that is
            // written as hex 13; the output has two hex digits per kept character.
            keyencode = Encrypt(keyencode, 123);
            return GetHexStr(keyencode);
        }

        public static string ToPassword(string password, string key)
        {
            // Delegates to the DES Encode, so a null or empty key also falls back to KEY_64.
            return Encode(password, key);
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Encode(string source)
        {
            return Encode(source, KEY_64);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Encode(string source, string sKey)
        {
            if (string.IsNullOrEmpty(sKey))//密钥是否为空
            {
                sKey = KEY_64;
            }
            try
            {
                StringBuilder NewCode = new StringBuilder();
                using (DESCryptoServiceProvider dsp = new DESCryptoServiceProvider())
                {
                    byte[] buffer = Encoding.UTF8.GetBytes(source);
                    // Decode leaves Mode at the provider's CBC default and derives Key and IV the
                    // same way, so the output decodes only with the same key string.
                    dsp.Mode = CipherMode.CBC;
                    dsp.Key = MD5Key(sKey);
                    dsp.IV = MD5Key(sKey);

                    string res = "";
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, dsp.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cs.Write(buffer, 0, buffer.Length);
                            // FlushFinalBlock writes the padded last block, and ms is read before
                            // the CryptoStream is disposed, so the Base64 covers the whole
                            // ciphertext.
                            cs.FlushFinalBlock();
                            res = Convert.ToBase64String(ms.ToArray());
                        }
                    }
                    return res;
                }
            }
            catch (Exception e)
            {
                // Failures return null rather than an empty string, and only the exception message
                // is logged.
                LogUnit.Error(e.Message);
                return null;
            }
        }




        public static string Decode(string source)
        {
            return Decode(source, KEY_64);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Decode(string source, string sKey)
        {
            // Unlike Encode, a null or empty sKey is not replaced by KEY_64. Invalid Base64, a
            // wrong key or bad padding all end in the catch and return null.
            try
            {
                byte[] buffer = Convert.FromBase64String(source);
                using (DESCryptoServiceProvider dsp = new DESCryptoServiceProvider())
                {
                    dsp.Key = MD5Key(sKey);
                    dsp.IV = MD5Key(sKey);

                    MemoryStream ms = new MemoryStream();
                    using (CryptoStream cs = new CryptoStream(ms, dsp.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(buffer, 0, buffer.Length);
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    string str = Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                    return str;
                }
            }
            catch (Exception e)
            {
                LogUnit.Error(e.Message);
                return null;
            }
        }

        public static byte[] MD5Key(string key)
        {
            // Takes the first 8 uppercase hex characters of the MD5 digest and uses their ASCII
            // codes as the 8 bytes DES needs for both key and IV.
            string MD5Str = MD5Encode(key).Substring(0, 8);
            return Encoding.ASCII.GetBytes(MD5Str);
        }

        public static string MD5Encode(string input)
        {
            MD5 md5 = MD5.Create();
            byte[] data = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] OutBytes = md5.ComputeHash(data);

            System.Text.StringBuilder pass = new System.Text.StringBuilder();
            for (int i = 0; i < OutBytes.Length; i++)
            {
                // X2 gives two uppercase hex digits per byte, so the 16-byte hash becomes a
                // 32-character string.
                pass.Append(OutBytes[i].ToString("X2"));
            }
            return pass.ToString();
        }

    }
}
