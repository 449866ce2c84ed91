using System;

namespace System.Data
{
    /// <summary>
    /// 表格的主键，每个表格都有主键，为一个修饰属性
    /// </summary>
    public class TableKeyAttribute :Attribute
    {
        /// <summary>
        /// 语句类的构造函数，所有的数据库表格全部需要加上相应的主键
        /// </summary>
        /// <param name="keyName"></param>
        public TableKeyAttribute(string keyName)
        {
            // Stores the primary-key column name as given. Nothing checks it against the table.
            KeyName = keyName;
        }

        /// <summary>
        /// 获取和设置表格的主键
        /// </summary>
        public string KeyName { get; set; }
    }
}
