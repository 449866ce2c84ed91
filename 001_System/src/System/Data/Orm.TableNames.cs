namespace System.Data
{
    /// <summary>
    /// 拓展的数据访问基本方法
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class Orm<T> where T : class
    {
		#region 根据类自动显示表名 表键 数据表列名


        #region 表名 键名 属性相应数据库的列名


        /// <summary>
        /// 得到表名
        /// </summary>
        /// <returns></returns>
        public string TableName()
        {
            // When there is no TableNameAttribute, this is "tab" plus the class name.
            return EntityAttribute.GetTableName<T>();

        }

        /// <summary>
        /// 返回视图名称
        /// </summary>
        /// <returns></returns>
        public string ViewName()
        {
            // When there is no ViewNameAttribute, this is "v_" plus the class name.
            return EntityAttribute.GetViewName<T>();
        }

        /// <summary>
        /// 得到表键名
        /// </summary>
        /// <returns></returns>
        public string TableKey()
        {
            // This is null when T has no TableKeyAttribute property.
            return EntityAttribute.GetTebleKey<T>();
        }

        #endregion
        #endregion 表名 键名 属性相应数据库的列名
    }
}
