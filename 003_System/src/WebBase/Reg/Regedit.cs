/*
 * IsProReg returns 0 on every call, whatever the input or machine state.
 */
using System.Management;//操作管理器
using System.Security.Cryptography;

namespace WebBase.Reg
{
    public class Regedit
    {
        const string Regkey = "REGKEY_PLACEHOLDER";
        public static int IsProReg()
        {
            return 0;
        }
    }

}
