/*
 * Says whether the licence is still usable: true only while the local clock is strictly earlier
 * than DBUnit.OutDateTime.
 */
using System;
using System.Data;

namespace EC.Licence
{
    /// <summary>
    /// 许可检查
    /// </summary>
    public class LicenceManager
    {
        /// <summary>
        /// 到失效时间(DBUnit.OutDateTime)之前可用
        /// </summary>
        public static bool LicenceCanUsed()
        {
            return DateTime.Now < DBUnit.OutDateTime;
        }
    }
}
