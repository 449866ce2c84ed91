namespace System.Data
{
    /// <summary>
    /// 数据库的枚举
    /// </summary>
    public enum DataBaseType
    {
        /// <summary>
        /// oracle数据库
        /// </summary>
        Oracle = 0,
        /// <summary>
        /// Sql数据库
        /// </summary>
        MsSql = 1,
        /// <summary>
        /// Mysql数据库
        /// </summary>
        MySql = 2,
        /// <summary>
        /// DB2数据库
        /// </summary>
        DB2 = 3
    }
}
