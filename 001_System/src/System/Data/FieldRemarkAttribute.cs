/*
 * Attribute whose constructor stores one string in the settable KeyName property for later
 * reflection.
 */
using System;

namespace System.Data
{
    /// <summary>
    /// 字段备注对应的属性
    /// </summary>
    public class FieldRemarkAttribute : Attribute
    {
        public FieldRemarkAttribute(string keyName)
        {
            KeyName = keyName;
        }

        public string KeyName { get; set; }
    }
}
