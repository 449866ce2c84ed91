/*
 * Attribute storing the constructor's string in the settable TableName property for reflection.
 */
using System;

namespace System.Data
{
    /// <summary>
    /// 和数据库表格对应的属性
    /// </summary>
    public class TableNameAttribute : Attribute
    {
        public TableNameAttribute(string tablename)
        {
            TableName = tablename;
        }

        public string TableName { get; set; }
    }
}
