/*
 * Generic data access for entity type T over an Enterprise Library Database built from the default
 * configuration. It builds SQL text or stored-procedure commands, runs them, and maps result rows
 * to T (or another type) through SqlGenerator. Every execute and query method checks the shared
 * dbtran field and, when a transaction is active, binds the command to it; otherwise the Database
 * manages its own connection. Transactional use therefore follows BeginTrans or AddTrans, then any
 * number of calls, then Commit or Rollback, which close the connection and clear dbtran. Table,
 * view and key names come from EntityAttribute metadata on T, and paged queries go through the
 * Sp_BasePager stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace CALNERO.Data
{
    /// <summary>
    /// 
    /// 1 .增删查改的方法。传实体即可。
    /// 2. 翻页方法
    /// 3. 执行sql语句的方法
    /// 4. 事务处理
    /// 5. 数据库函数和存储过程方法。
    /// 
    /// </summary>
    public class EasyOrmSqlImple<T> : IEeasyOrm<T> where T : BaseEntity
    {
        /// <summary>
        /// Command timeout in seconds, the unit of DbCommand.CommandTimeout, applied to every
        /// command here and used as the default for paged queries.
        /// </summary>
        const int defOuttime = 1000;
        public static string DBChar = "@";
        const string PagestoredProcName = "Sp_BasePager";
        Database db = null;
        /// <summary>
        /// The active transaction and its connection; a non-null dbtran is what switches every
        /// command onto the transaction path.
        /// </summary>
        DbTransaction dbtran = null;
        DbConnection dbconn = null;
        public EasyOrmSqlImple(string dbchar)
        {
            // The connection comes from the default configured database; dbchar only changes
            // parameter names, not which database is used.
            db = DatabaseFactory.CreateDatabase();
            DBChar = dbchar;
        }
        #region 事务处理
        /// <summary>
        /// Opens a new connection and starts a transaction on it, storing both so later calls on
        /// this instance join it. The caller must end it with Commit or Rollback, which close the
        /// connection.
        /// </summary>
        public DbTransaction BeginTrans()
        {
            DbConnection conn = db.CreateConnection();
            conn.Open();
            dbtran = conn.BeginTransaction();
            dbconn = conn;

            // The connection was opened just above, so this reopen only takes effect if the
            // transaction's connection is found closed.
            DbConnection _conn = dbtran.Connection;
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
            }

            return dbtran;
        }
        /// <summary>
        /// Joins a transaction started elsewhere, e.g. by another instance's BeginTrans, so several
        /// entity types can write in one unit of work. Commit or Rollback on this instance then end
        /// that shared transaction and close its connection.
        /// </summary>
        public void AddTrans(DbTransaction _dbtran)
        {
            dbtran = _dbtran;
            dbconn = _dbtran.Connection;
        }
        /// <summary>
        /// Returns 1 after committing, and also when no transaction is active, in which case
        /// nothing is done. Failures are logged and rethrown unchanged.
        /// </summary>
        public int Commit()
        {
            try
            { if (dbtran != null) dbtran.Commit(); return 1; }
            catch (System.Exception ex)
            {
                // Logs the message of an SqlException found two levels down the InnerException
                // chain, then logs the outer message as well.
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.InnerException is System.Data.SqlClient.SqlException)
                    {
                        System.Data.SqlClient.SqlException sex = ex.InnerException.InnerException as System.Data.SqlClient.SqlException;
                        System.LogUnit.Error(sex.Message);
                    }
                }
                System.LogUnit.Error(ex.Message);
                throw;
            }
            finally
            {   
                // Close runs whether the commit succeeded or failed, so afterwards dbtran is null
                // and later calls on this instance run without a transaction.
                if(dbtran!=null)
                    Close();
            }
        }
        /// <summary>
        /// Needs an active transaction: with dbtran null the first call throws. Rolls back,
        /// disposes the transaction and closes the connection.
        /// </summary>
        public void Rollback()
        {
            dbtran.Rollback(); dbtran.Dispose(); Close();
        }
        /// <summary>
        /// Clearing dbtran is what returns the instance to non-transactional mode; dbconn stays
        /// assigned but closed.
        /// </summary>
        public void Close()
        {
            if (dbconn != null && dbconn.State != ConnectionState.Closed)
                dbconn.Close();
            dbtran = null;
        }
        #endregion

        #region 执行语句



        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery; inside a transaction the command is
        /// bound to dbtran.
        /// </summary>
        public int ExecuteSql(string strSql)
        {
            if (dbtran == null)
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            else
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand, dbtran);
            }
        }

        /// <summary>
        /// Same as the plain version, but parameters come from BuildDBParameter, so entries with a
        /// non-input direction become output parameters.
        /// </summary>
        public int ExecuteSql(string strSql, List<MyParameter> dbParams)
        {
            if (dbtran == null)
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, dbParams);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            else
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, dbParams);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand, dbtran);
            }
        }


        public int InsertSql(string strSql)
        {
            strSql += ";Select @@Identity";
            return FormatCom.ToInt( ExecuteScalar(strSql));
        }
        public int InsertSql(string strSql, List<MyParameter> dbParms)
        {
            strSql += ";Select @@Identity";
            return FormatCom.ToInt(ExecuteScalar(strSql, dbParms));
        }


        /// <summary>
        /// Returns the first column of the first row as produced by ExecuteScalar.
        /// </summary>
        public object ExecuteScalar(string strSql)
        {
            if (dbtran == null)
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteScalar(dbCommand);
            }
            else
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteScalar(dbCommand, dbtran);
            }
        }
        public object ExecuteScalar(string strSql, List<MyParameter> dbParams)
        {
            if (dbtran == null)
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, dbParams);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteScalar(dbCommand);
            }
            else
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, dbParams);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteScalar(dbCommand, dbtran);
            }
        }

        /// <summary>
        /// Runs a stored procedure with no parameters and returns the ExecuteNonQuery count.
        /// </summary>
        public int ExecuteProc(string procName)
        {
            if (dbtran == null)
            {
                DbCommand dbCommand = db.GetStoredProcCommand(procName);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            else
            {
                DbCommand dbCommand = db.GetStoredProcCommand(procName);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand, dbtran);
            }
        }

        /// <summary>
        /// 执行指定的存储过程
        /// 参数必须为：
        /// （输入参数@、输出参数@）
        /// </summary>
        public int ExecuteProc(string procName, List<MyParameter> InParameters)
        {
            // Output parameter named ReturnValue; its value, read back after execution, becomes
            // the result.
            MyParameter OutParameter = new MyParameter("ReturnValue", DbType.Decimal, 10, -1);
            int rowsAffected = 0;
            int retVal = FormatCom.ToInt(ExecuteProc(procName, InParameters, OutParameter, ref rowsAffected));
            // A count of zero or less maps to -2 whatever ReturnValue holds; otherwise the output
            // value is returned as an int.
            if (rowsAffected > 0)
            {
                return retVal;
            }
            else
            {
                return -2;
            }
        }
        /// <summary>
        /// 执行指定的存储过程
        /// </summary>
        public object ExecuteProc(string procName, List<MyParameter> InParameters, MyParameter OutParameter, ref int rowsAffected)
        {
            // Adds the input and output parameters, then one more output named DBChar +
            // OutParameter.ParameterName; writes the affected-row count to rowsAffected and
            // returns that output value as object.
            DbCommand dbCommand = db.GetStoredProcCommand(procName);
            BuildDBParameter(db, dbCommand, InParameters);
            db.AddOutParameter(dbCommand, DBChar + OutParameter.ParameterName, OutParameter.Dbtype, OutParameter.Size);
            dbCommand.CommandTimeout = defOuttime;
            rowsAffected = dbtran == null ? db.ExecuteNonQuery(dbCommand) : db.ExecuteNonQuery(dbCommand, dbtran);
            return db.GetParameterValue(dbCommand, DBChar + OutParameter.ParameterName);
        }
        #endregion

        #region 增删改
        /// <summary>
        /// SqlGenerator builds the insert SQL and fills dbParms from the entity; the result is the
        /// new identity value from InsertSql.
        /// </summary>
        public int Insert(T entity)
        {
            List<MyParameter> dbParms = new List<MyParameter>();
            string  strSql = SqlGenerator.InsertSql(entity,  ref dbParms);
            return InsertSql(strSql, dbParms);
        }
        /// <summary>
        /// SqlGenerator builds the update SQL and parameters from the entity; returns the
        /// affected-row count.
        /// </summary>
        public int Update(T entity)
        {
            List<MyParameter> dbParms = new List<MyParameter>();
            string strSql = SqlGenerator.UpdateSql(entity, ref dbParms);
            return ExecuteSql(strSql, dbParms);
        }
        /// <summary>
        /// The column is fixed as "id" here, independent of TableKey.
        /// </summary>
        public int Delete(int id)
        {
            string TableName = this.TableName();
            string sql = "Delete From " + TableName + " where id=" + id;
            return ExecuteSql(sql);
        }

        public int Delete(string keyValue)
        {
            string TableName = this.TableName();
            string sql = "Delete From " + TableName + " where " + this.TableKey() + "=" + DBChar + this.TableKey();
            MyParameter dbParm = new MyParameter(TableKey(), DbType.String, keyValue);
            List<MyParameter> dbParms= new List<MyParameter>();
            dbParms.Add(dbParm);
            return ExecuteSql(sql, dbParms);
        }


        /// <summary>
        /// The where text is inserted verbatim after "where", so the caller supplies the complete
        /// condition.
        /// </summary>
        public int DeleteByWhere(string where)
        {
            string TableName = this.TableName();
            string sql = "Delete From " + TableName + " where " + where;
            return ExecuteSql(sql);
        }

         
        #endregion

        #region 查找一个实体
        /// <summary>
        /// Looks the row up by the fixed "id" column rather than TableKey.
        /// </summary>
        public T FindEntity(int id)
        {
            string where = "id=" + id;
            return FindEntityByWhere(where);
        }
        public T FindEntity(string keyValue)
        {
            // Single quotes are doubled and null becomes empty: keyValue a'b produces Key='a''b'.
            string where = TableKey() + "='" + (keyValue ?? "").Replace("'", "''") + "'";
            return FindEntityByWhere(where);
        }
        public T FindEntityByWhere(string where)
        {
            // With an empty orderby, FindDataTable orders by the table key.
            DataTable dt = FindDataTable(where, "");
            // FindDataTable returns null when nothing matches, which gives a null entity; with
            // several matches only the first row is bound.
            if (dt!=null)
                return SqlGenerator.BindData<T>(dt.Rows[0]); 
            else
                return null;           
        }
        #endregion



        /// <summary>
        /// An empty orderby falls back to the table key inside FindDataTable.
        /// </summary>
        public List<T> FindList(string where, string orderby)
        {
            DataTable dt = FindDataTable(where, orderby);
            return SqlGenerator.BindData<T>(dt);
        }
        /// <summary>
        /// An empty orderby is replaced by the key; count receives the total number of matching
        /// records; an empty page yields an empty list rather than null.
        /// </summary>
        public List<T> FindList(string where,int pageIndex, int pageSize,out int count, string orderby)
        {
            count = 0;
            string TableName = this.TableName();
            if (string.IsNullOrEmpty(orderby))
            {
                orderby = TableKey();
            }
            DataSet ds = FindDataTablePaging(TableName, pageSize, pageIndex, where, orderby, ref count);
            if (DBUnit.HasRow(ds))
            {
                return SqlGenerator.BindData<T>(ds.Tables[0]);
            }
            else
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// sql runs as a complete statement and the rows are bound to T2, which need not be T.
        /// </summary>
        public List<T2> FindList2<T2>(string sql)
        {
            DataTable dt = FindDataTable(sql);
            return SqlGenerator.BindData<T2>(dt);
        }

        /// <summary>
        /// 查询视图列表，可以得界面considition的列表程序.  select * from viewName where where order By orderby 
        /// </summary>
        public List<T2> FindListFromView<T2>(string where, string orderby = "")
        {
            // Unlike FindList, no rows gives null rather than an empty list, and no default
            // ordering is added.
            DataTable dt = FindDataTableFromView(where, orderby);
            if (DBUnit.HasRow(dt))
                return SqlGenerator.BindData<T2>(dt);
            else
                return null;
        }
        /// <summary>
        /// 查询视图列表，可以得界面considition的翻页程序.  select * from viewName where where order By orderby 
        /// </summary>
        public List<T2> FindListFromView<T2>(string where, int pageIndex, int pageSize, out int count, string orderby = "")
        {
            // Paging here goes through DBAccess.Query with the view name instead of this class's
            // FindDataTablePaging, so dbtran is not passed; an empty orderby is forwarded
            // unchanged and no rows gives null.
            count = 0;
            string TableName = this.ViewName();
            DataSet ds = DBAccess.Query(TableName, pageSize, pageIndex, where, orderby, ref count);
            if (DBUnit.HasRow(ds))
                return SqlGenerator.BindData<T2>(ds.Tables[0]);
            else
                return null;
        }


        #region 查询DataTable
        public DataTable FindDataTable()
        {
            // All rows of the table, aliased a, with no ordering.
            string sql = "select a.* from " + TableName() + " a ";
            return FindDataTable(sql);
        }

        /// <summary>
        /// Central query path: runs inside dbtran when one is set, logs the SQL together with the
        /// exception before rethrowing, and returns null for an empty result through ResultTable.
        /// </summary>
        public DataTable FindDataTable(string sql)
        {
            try
            {
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                dbCommand.CommandTimeout = defOuttime;
                DataSet dataSet = dbtran == null ? db.ExecuteDataSet(dbCommand) : db.ExecuteDataSet(dbCommand, dbtran);
                return ResultTable(dataSet);
            }
            catch (System.Exception ex)
            {
                System.LogUnit.Error(typeof(DBAccess), sql + " " + ex.ToString());
                throw ex;
            }
        }



        public DataTable FindDataTable(string where, string orderby)
        {
            string sql = "select a.* from " + TableName() + " a ";
            // where and orderby are appended verbatim; with no orderby the key is used when T
            // declares one, e.g. where "Status=1" gives "select a.* from <table> a  where Status=1
            // order by  <key>".
            if (where != "") sql += " where " + where;
            if (orderby != "")
            {
                sql += " order by  "+orderby;
            }
            else
            {
                string orderByKey = EntityAttribute.GetTebleKey<T>();
                if (orderByKey!=null)
                {
                    sql += " order by  " + orderByKey;
                }
            }
            return FindDataTable(sql);
        }


        /// <summary>
        /// Returns the requested page as a table, or null when it is empty; count is still set from
        /// the procedure.
        /// </summary>
        public DataTable FindDataTable(string where, int pageIndex, int pageSize, out int count,string orderby = "")
        {
            count = 0;
            string TableName = this.TableName();
            if (string.IsNullOrEmpty(orderby))
            {
                orderby = TableKey();
            }
            DataSet ds = FindDataTablePaging(TableName, pageSize, pageIndex, where, orderby, ref count);
            return ResultTable(ds);
                 
        }

        public DataTable FindDataTableFromView(string where, string orderby = "")
        {
            string sql = "select a.* from " + ViewName() + " a ";
            if (where != "") sql += " where " + where;
            if (orderby != "") sql += " order by " + orderby;
            return FindDataTable(sql);
        }

        /// <summary>
        /// Paged view query through Sp_BasePager with the view name in place of the table; an empty
        /// orderby defaults to T's table key.
        /// </summary>
        public DataTable FindDataTableFromView(string where, int pageIndex, int pageSize, out int count, string orderby = "")
        {
            count = 0;
            string TableName = this.ViewName();
            if (string.IsNullOrEmpty(orderby))
            {
                orderby = TableKey();
            }
            DataSet ds = FindDataTablePaging(TableName, pageSize, pageIndex, where, orderby, ref count);
            return ResultTable(ds);

        }
        #endregion


        #region 查询存储过程实现的翻页

        /// <summary>
        /// 分页查询DataTable通过存储过程：Sp_BasePager
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="Where">
        ///      1 = 1 and Name = '张三'不用加where关键字，应该加 and,
        /// 如果为 : null 或 "" 则查询全部。
        /// </param>
        /// <param name="OrderColumn">
        /// 排序字段，多个时用逗号分隔，前面不用加order by,
        /// 如果为 : null 或 "" 则按照主键升序排序。
        /// </param>
        /// <param name="orderStyle">排序方式：asc升序,desc降序</param>
        /// <param name="Times">查询的超时时间，单位为秒，null 则用1000秒</param>
        /// <param name="allCount">输出记录数</param>
        /// <returns>DataSet</returns>
        public DataSet FindDataTablePaging(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, string orderStyle, int Times, ref int allCount)
        {
            // When DBUnit reports the database unusable, an empty DataSet is returned without
            // running any command and allCount is left unchanged.
            if (DBUnit.DBCanUsed() == false)
            {
                return new DataSet();
            }

            try
            {
                List<MyParameter> inPramList = new List<MyParameter>();
                List<MyParameter> outPramList = new List<MyParameter>();
                DbCommand commCondition = db.GetStoredProcCommand(PagestoredProcName);
                inPramList.Add(new MyParameter("p_tableName", DbType.String, TableName));
                // The where condition is sent as a string parameter with size 250.
                inPramList.Add(new MyParameter("p_strWhere", DbType.String, 250, Where));
                inPramList.Add(new MyParameter("p_orderColumn", DbType.String, OrderColumn));
                inPramList.Add(new MyParameter("p_orderStyle", DbType.String, orderStyle));
                inPramList.Add(new MyParameter("p_pageIndex", DbType.Int32, PageIndex));
                inPramList.Add(new MyParameter("p_pageSize", DbType.Int32, PageSize));
                BuildDBInParameter(db, commCondition, inPramList);
                outPramList.Add(new MyParameter("p_totalRecords", DbType.Int32, PageIndex));
                BuildDBOutParameter(db, commCondition, outPramList);
                // Times replaces defOuttime as the timeout in seconds.
                commCondition.CommandTimeout = Times;
                DataSet dataSetCondition = dbtran == null ? db.ExecuteDataSet(commCondition) : db.ExecuteDataSet(commCondition, dbtran);
                // The total is read from the output parameter after execution, so allCount covers
                // all matches, not only this page.
                allCount = FormatCom.ToInt(db.GetParameterValue(commCondition, DBChar + outPramList[0].ParameterName));
                return dataSetCondition;
            }
            catch (System.Exception ex)
            {
                System.LogUnit.Error(typeof(DBAccess), "Query(" + TableName + ") " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// The overloads below fill in defaults and delegate to the full version: orderStyle "",
        /// timeout defOuttime, order column "id" when none is given, and an empty where in the
        /// shortest form.
        /// </summary>
        public DataSet FindDataTablePaging(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, ref int allCount)
        {
            return FindDataTablePaging(TableName, PageSize, PageIndex, Where,  OrderColumn, "", defOuttime, ref  allCount);
        }
   
        public DataSet FindDataTablePaging(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, string orderStyle, ref int allCount)
        {
            return FindDataTablePaging(TableName, PageSize, PageIndex, Where, OrderColumn, orderStyle, defOuttime,ref allCount);
        }
        public DataSet FindDataTablePaging(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, int Times, ref int allCount)
        {
            return FindDataTablePaging(TableName, PageSize, PageIndex, Where, OrderColumn, "",  Times, ref allCount);
        }

        public DataSet FindDataTablePaging(string TableName, int pageSize, int pageIndex, string Where, ref int allCount)
        {
            return FindDataTablePaging(TableName, pageSize, pageIndex, Where, "id", ref allCount);
        }

        public DataSet FindDataTablePaging(string TableName, int pageSize, int pageIndex, string Where, int Times, ref int allCount)
        {
            return FindDataTablePaging(TableName, pageSize, pageIndex, Where, "id", Times, ref allCount);
        }

        public DataSet FindDataTablePaging(string TableName, int pageSize, int pageIndex,ref int allCount)
        {
            return FindDataTablePaging(TableName, pageSize, pageIndex , "", ref allCount);
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 构建数据库表输入参数
        /// </summary>
        public static void BuildDBInParameter(Database db, DbCommand dbCommand, List<MyParameter> dbParms)
        {
            // Every entry is added as input, whatever its Direction.
            foreach (MyParameter dbParm in dbParms)
            {
                db.AddInParameter(dbCommand, DBChar + dbParm.ParameterName, dbParm.Dbtype, dbParm.Value);
            }
        }
        /// <summary>
        /// 构建数据库表输出参数
        /// </summary>
        public static void BuildDBOutParameter(Database db, DbCommand dbCommand, List<MyParameter> dbParms)
        {
            // Output parameters carry only type and size; no Value is sent.
            foreach (MyParameter dbParm in dbParms)
            {
                db.AddOutParameter(dbCommand, DBChar + dbParm.ParameterName, dbParm.Dbtype, dbParm.Size);
            }
        }

        public static void BuildDBParameter(Database db, DbCommand dbCommand, List<MyParameter> dbParms)
        {
            foreach (MyParameter dbParm in dbParms)
            {
                // Only the Input direction sends a value; any other direction (Output,
                // InputOutput, ReturnValue) is added as an output with its size.
                if (dbParm.Direction == ParameterDirection.Input)
                {
                    db.AddInParameter(dbCommand, DBChar + dbParm.ParameterName, dbParm.Dbtype, dbParm.Value);
                }
                else
                {
                    db.AddOutParameter(dbCommand, DBChar + dbParm.ParameterName, dbParm.Dbtype, dbParm.Size);
                }
            }
        }

        /// <summary>
        /// Resolved from EntityAttribute metadata on T on each call.
        /// </summary>
        public string TableName()
        {
            return EntityAttribute.GetTableName<T>( );
        }
        public string ViewName()
        {
            return EntityAttribute.GetViewName<T>();
        }
        public string TableKey()
        {
            return EntityAttribute.GetTebleKey<T>();
        }

        /// <summary>
        /// 结果集中第一个表
        /// </summary>
        public DataTable ResultTable(DataSet ds)
        {
            // Returns null for a null set, a set with no tables, or an empty first table; later
            // tables are ignored, so callers must check for null before using rows.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return null;
            return ds.Tables[0];
        }

        #endregion
    }
}
