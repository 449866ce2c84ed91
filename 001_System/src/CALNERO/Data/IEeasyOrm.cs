using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CALNERO.Data
{
    /// <summary>
    /// 轻量级ORM接口
    /// 将sql语句包含在自己的代码中 template formal
    /// 使用方便性能和ADO.NET相当
    /// [提供 数据增删改查 事务 存储过程 操作方法]    
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IEeasyOrm<T> 
    {

        /// <summary>
        /// 生成数据库事务
        /// </summary>
        /// <see cref="https://msdn.microsoft.com/en-us/library/dd782990.aspx"/>
        /// <returns></returns>
        DbTransaction BeginTrans();

        /// <summary>
        /// 添加数据事务
        /// </summary>
        /// <param name="_dbtran"></param>
        void AddTrans(DbTransaction _dbtran);

        /// <summary>
        /// 提交事务中的命令
        /// </summary>
        /// <returns></returns>
        int Commit();
        
        /// <summary>
        /// 事务回滚
        /// </summary>
        void Rollback();


        /// <summary>
        /// 关闭连接
        /// </summary>
        void Close();

       #region 执行SQL语句
      
        /// <summary>
        /// 执行非查询SQL命令返回影响行数
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
       int ExecuteSql(string strSql);



       /// <summary>
       /// 执行非查询SQL命令返回影响行数
       /// </summary>
       /// <param name="strSql"></param>
       /// <param name="dbParams"></param>
       /// <returns></returns>
       int ExecuteSql(string strSql, List<MyParameter> dbParams);
       /// <summary>
       /// 执行非查询SQL命令返回自动编号
       /// </summary>
       /// <param name="strSql"></param>
       /// <returns></returns>
       int InsertSql(string strSql);


       /// <summary>
       /// 执行非查询SQL命令返回自动编号
       /// </summary>
       /// <param name="strSql"></param>
       /// <param name="dbParms"></param>
       /// <returns></returns>
       int InsertSql(string strSql, List<MyParameter> dbParms);

       
       /// <summary>
       /// 执行SQL命令返回结果集第一行第一列的值
       /// </summary>
       /// <param name="strSql"></param>
       /// <returns></returns>
       object ExecuteScalar(string strSql);


         /// <summary>
        /// 执行SQL命令返回结果集第一行第一列的值
        /// </summary>
        /// <param name="strSql"></param>
       /// <param name="dbParams"></param>
        /// <returns></returns>
        object ExecuteScalar(string strSql, List<MyParameter> dbParams);

        #endregion

        #region 存储过程命令
             
             /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName"></param>
        /// <returns></returns>
        int ExecuteProc(string procName);

             /// <summary>
        /// 执行存储过程(参数)
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="dbParams"></param>
        /// <returns></returns>
        int ExecuteProc(string procName,List<MyParameter> dbParams);

        /// <summary>
        /// 执行存储过程带输出参数
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="InParameters"></param>
        /// <param name="OutParameter"></param>
        /// <param name="rowsAffected"></param>
        /// <returns></returns>
        object ExecuteProc(string procName, List<MyParameter> InParameters, MyParameter OutParameter, ref int rowsAffected);

        #endregion

        #region 增删改查
            /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int Insert(T entity);

      

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int Update(T entity);

  
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        int Delete(int id);

        /// <summary>
        /// 按主键删除记录
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        int Delete(string keyValue);

        /// <summary>
        /// 按条件删除记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        int DeleteByWhere(string where);

        /// <summary>
        /// 按ID 查询一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T FindEntity(int id);

        /// <summary>
        /// 按主键 查询一条记录
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        T FindEntity(string keyValue);


        /// <summary>
        /// 按条件查询一条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        T FindEntityByWhere(string where);

        #region 按表 查 

        /// <summary>
        /// 按条件查询多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        List<T> FindList(string where, string orderby);

        /// <summary>
        /// 按条件查询分页多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<T> FindList(string where, int pageIndex, int pageSize, out int count, string orderby = "");

        #endregion

        #region 按视图查

        /// <summary>
        /// 按SQL查询多条记录
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        List<T2> FindList2<T2>(string sql);

        /// <summary>
        /// 按条件查询记录列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby">排序条件</param>
        /// <returns></returns>
        List<T2> FindListFromView<T2>(string where, string orderby = "");

        /// <summary>
        /// 按条件查询分页多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex">当前的页下标</param>
        /// <param name="pageSize">当前页的大小</param>
        /// <param name="count">传出参数总条数</param>
        /// <returns></returns>
        List<T2> FindListFromView<T2>(string where, int pageIndex, int pageSize, out int count, string orderby = "");

        #endregion




        
        #endregion 增删改查

      

        #region 返回 DataTable 的方法

        #region 按Orm定义的表和视图查库 返回DataTable


   

        /// <summary>
        /// 查询表记录 返回DataTable
        /// </summary>
        /// <returns></returns>
        DataTable FindDataTable(string sql);

        /// <summary>
        /// 查询表记录
        /// </summary>
        /// <returns></returns>
        DataTable FindDataTable(string where, string orderby);

        /// <summary>
        /// 按条件进行分页查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        DataTable FindDataTable(string where, int pageIndex, int pageSize, out int count, string orderby = "");

    
        /// <summary>
        /// 按条件查询表记录 返回DataTable
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        DataTable FindDataTableFromView(string where, string orderby);



        /// <summary>
        /// 按条件进行分页查询 返回DataTable
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        DataTable FindDataTableFromView(string where, int pageIndex, int pageSize, out int count, string orderby = "");


     
        #endregion
        #endregion

        
        #region 根据类自动显示表名 表键 数据表列名


        #region 表名 键名 属性相应数据库的列名


        /// <summary>
        /// 得到表名
        /// </summary>
        /// <returns></returns>
        string TableName();

        /// <summary>
        /// 返回视图名称
        /// </summary>
        /// <returns></returns>
        string ViewName();

        /// <summary>
        /// 得到表键名
        /// </summary>
        /// <returns></returns>
        string TableKey();

        #endregion
        #endregion 表名 键名 属性相应数据库的列名  
    }
}
