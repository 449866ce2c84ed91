/*
 * Attribute holding one string, KeyName, set by its constructor and changeable afterwards.
 */
using System;

namespace System.Data
{
    /// <summary>
    /// 和数据库中OPC列对应的属性
    /// </summary>
    public class OPCNameAttribute: Attribute
    {
        public OPCNameAttribute(string keyName)
        {
            KeyName = keyName;
        }

        public string KeyName { get; set; }
    }
}
