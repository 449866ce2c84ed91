/*
 * Static data-access helper over Enterprise Library's Database. Each executing method gets the
 * default database from DatabaseFactory.CreateDatabase(), builds a text or stored-procedure
 * command, binds MyParameter lists through the Build*Parameter methods, sets a timeout and runs
 * the command as a non-query, scalar, reader or DataSet. The static DataDType chooses the SQL used
 * for the current time, date literals, sequence IDs and the paging procedure name. DBChar and
 * PagestoredProcName cache the first value they compute, so DataDType must be set before either is
 * first read. Most methods log the failing SQL through LogUnit and rethrow, but the List and
 * IDictionary ExecuteSql overloads run in one transaction and return false instead.
 */
using CALNERO.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.Configuration;

namespace System.Data
{
	public class DBAccess
    {
        /// <summary>
        /// Chooses the SQL dialect used by DBChar, NewId, Now, NowStr, DateStr and
        /// PagestoredProcName. It is never passed to DatabaseFactory.CreateDatabase(), which always
        /// connects to the configured default database, so this value has to match that database's
        /// engine.
        /// </summary>
        public static DataBaseType DataDType = DataBaseType.MySql;
        /// <summary>
        /// Command timeout in seconds, as DbCommand.CommandTimeout counts it, so 600 is ten
        /// minutes. Every executing method without its own time argument applies it, except the two
        /// ExecuteScalar overloads, which leave the provider default in place.
        /// </summary>
        private static int defOuttime = 600;
        #region  工具方法

        /// <summary>
        /// Cache for DBChar; null means it has not been computed yet.
        /// </summary>
        private static string dbChar = null;

        /// <summary>
        /// 数据库参数符号
        /// </summary>
        public static string DBChar
        {
            get
            {
                // The prefix is computed once and kept, so a later change to DataDType has no
                // effect. If DataDType matches none of the cases, the field stays null and the
                // switch runs again on the next read.
                if (dbChar == null)
                {
                    // Every listed engine maps to '@', so each Build*Parameter method binds a
                    // MyParameter named id as @id, and SQL text passed in must use that same
                    // prefixed name.
                    switch (DataDType)
                    {
                        case DataBaseType.Oracle:
                            dbChar = "@";
                            break;
                        case DataBaseType.MsSql:
                            dbChar = "@";
                            break;
                        case DataBaseType.MySql:
                            dbChar = "@";
                            break;
                        case DataBaseType.DB2:
                            dbChar = "@";
                            break;
                    }
                }
                return dbChar;
            }
        }

       /// <summary>
       /// Cache for ConnectionString, filled on first read and kept for the life of the process.
       /// </summary>
       private static string constr = null;

       public static string ConnectionString
        {
            get {
                // The connectionStrings indexer returns null for a missing entry, so ToString then
                // throws NullReferenceException. The null check is not synchronized, so two first
                // reads can both load the value; both store the same string.
                if(constr==null)  
                  constr = WebConfigurationManager.ConnectionStrings["ConnectionString"].ToString();
                return constr;
            }
        }

       private static string oracleConnectString = null;
       public static string OracleConnectString
       {
           get
           {
               // Same lazy, cached pattern as ConnectionString, but for the entry named
               // OracleConnectString; a missing entry throws NullReferenceException in the same
               // way.
               if (oracleConnectString == null) {
                   oracleConnectString = WebConfigurationManager.ConnectionStrings["OracleConnectString"].ToString();
               }
               return oracleConnectString;
           }
       }

       private static string EntconnectString = null;

       public static string EntConnectString
       {
           get
           {
               // Same lazy, cached pattern, reading the entry named MESModelContainer.
               if (EntconnectString == null)
                   EntconnectString = WebConfigurationManager.ConnectionStrings["MESModelContainer"].ToString();
               return EntconnectString;
           } 
       }


       /// <summary>
       /// 产生最大的ID
       /// </summary>
       /// <param name="FieldName"></param>
       /// <param name="TableName"></param>
       /// <returns></returns>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // The database adds the 1, so the result is already the next value: a current maximum
            // of 41 returns 42. Both names are joined directly into the SQL text, so they must be
            // plain identifiers that are valid in the current dialect.
            string strsql = "select max(" + FieldName + ")+1 from " + TableName;
            object obj = ExecuteScalar(strsql);
            // max() over an empty table gives NULL, which ExecuteScalar turns into null, so the
            // first ID handed out for an empty table is 1.
            if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
            {
                return 1;
            }
            else
            {
                // The result is parsed from the provider's text form, so a value whose text is not
                // a whole number, for example one with a fractional part, throws FormatException.
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 生成序列ID
        /// </summary>
        /// <returns></returns>
        public static int NewId()
        {
            string SQL = "";
            // Oracle reads the next value of the sequence newid. SQL Server runs the procedure
            // Sp_GetNewId and takes the first column of its first row.
            switch (DataDType)
            {
                case DataBaseType.Oracle:
                    SQL = "select newid.nextval from dual";
                    break;
                case DataBaseType.MsSql:
                    SQL = "execute Sp_GetNewId ";
                    break;
                case DataBaseType.MySql:
                    SQL = "";
                    break;
                case DataBaseType.DB2:
                    SQL = "";
                    break;
            }

            object obj = ExecuteScalar(SQL);
            // When the database returns no value, the method falls back to 1.
            if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
            {
                return 1;
            }
            else
            {
                return FormatCom.ToInt(obj);
            }
         }

        /// <summary>
        /// 返回当前时间
        /// </summary>
        public static DateTime Now
        {
            get
            {
                string SQL = "";
                // The server clock is queried on every read, so the result follows the database
                // server's clock and time zone, not the web server's, and each read costs one
                // round trip.
                switch (DataDType)
                {
                    case DataBaseType.Oracle:
                        SQL = "select sysdate from dual ";
                        break;
                    case DataBaseType.MsSql:
                        SQL = "select getdate()";
                        break;
                    case DataBaseType.MySql:
                        SQL = "select now(); ";
                        break;
                    case DataBaseType.DB2:
                        SQL = "";
                        break;
                }
                // ExecuteScalar has already turned DBNull into null before DateUnit.ToDate
                // converts the result.
                return DateUnit.ToDate(ExecuteScalar(SQL));
            }
        }

        /// <summary>
        /// 返回当前时间的SQL字符串
        /// </summary>
        public static string NowStr
        {
            get
            {
                string SQL = "";
                // Returns the dialect's current-time function as SQL text to concatenate into
                // statements. The time is therefore taken by the database when the statement runs,
                // not when this property is read.
                switch (DataDType)
                {
                    case DataBaseType.Oracle:
                        SQL = "sysdate ";
                        break;
                    case DataBaseType.MsSql:
                        SQL = "getdate()";
                        break;
                    case DataBaseType.MySql:
                        SQL = "now() ";
                        break;
                    case DataBaseType.DB2:
                        SQL = "";
                        break;
                }
                return SQL;
            }
        }

        /// <summary>
        /// 返回当前日期的格式化字符串
        /// </summary>
        /// <param name="Indate"></param>
        /// <returns></returns>
        public static string DateStr(string Indate)
        {
            // Null or empty text falls back to DateUnit.InitDate() instead of failing; any other
            // text is parsed by DateUnit.ToDate.
            DateTime date = DateUnit.InitDate();
            if (Indate != null && Indate != "")
            {
                date = DateUnit.ToDate(Indate);
            }
            // date is a non-nullable DateTime, so overload resolution picks DateStr(DateTime) as
            // the exact match rather than calling either sibling overload again.
            return DateStr(date);
        }

        /// <summary>
        /// 返回当前日期的格式化字符串
        /// </summary>
        /// <param name="Indate"></param>
        /// <returns></returns>
        public static string DateStr(DateTime? Indate)
        {
            DateTime date = DateUnit.InitDate();
            // A null value takes the same DateUnit.InitDate() fallback as empty text does in the
            // string overload.
            if (Indate != null )
            {
                date = DateUnit.ToDate(Indate);
            }
            return DateStr(date);
        }
        /// <summary>
        /// 返回当前日期的格式化字符串
        /// </summary>
        /// <param name="Indate"></param>
        /// <returns></returns>
        public static string DateStr(DateTime Indate)
        {
            string s = "";
            // For Oracle the result is a complete to_date(...) call with the value quoted inside
            // it. For SQL Server and MySQL it is bare yyyy-MM-dd HH:mm:ss text that the caller
            // must quote, as DBUnit does. HH gives a 24-hour clock, so 2:05:09 pm renders as
            // 14:05:09.
            switch (DataDType)
            {
                case DataBaseType.Oracle:
                    // The .NET pattern puts a colon between the date and the hour, so a time of
                    // 14:05:09 becomes text ending in -dd:14:05:09, which is then passed to
                    // to_date with the mask shown.
                    s = String.Format(" to_date('{0}','YYYY:MM:DD:HH24:MI:SS')", Indate.ToString("yyyy-MM-dd:HH:mm:ss"));
                    break;
                case DataBaseType.MsSql:
                    s = Indate.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case DataBaseType.MySql:
                    s = Indate.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case DataBaseType.DB2:
                    s = "";
                    break;
            }
            return s;
        }

        #endregion
        /// <summary>
        /// 数据库传入参数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="dbCommand"></param>
        /// <param name="cmdParms"></param>
        public static void BuildDBInParameter(Database db, DbCommand dbCommand, List<MyParameter> cmdParms)
        {
            // Every entry is added as an input parameter with its Value, whatever its Direction,
            // and DBChar is prefixed to its name. An empty list adds nothing, and a null list
            // throws NullReferenceException from foreach.
            foreach (MyParameter parameter in cmdParms)
            {
                db.AddInParameter(dbCommand, DBChar + parameter.ParameterName, parameter.Dbtype, parameter.Value);
            }
        }

        /// <summary>
        /// 数据库传出参数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="dbCommand"></param>
        /// <param name="cmdParms"></param>
        public static void BuildDBOutParameter(Database db, DbCommand dbCommand, List<MyParameter> cmdParms)
        {
            // Every entry is added as an output parameter using only its name, type and Size; any
            // Value it carries is not sent to the database.
            foreach (MyParameter parameter in cmdParms)
            {
                db.AddOutParameter(dbCommand, DBChar + parameter.ParameterName, parameter.Dbtype, parameter.Size);                
            }
        }

        /// <summary>
        /// 数据库传入参数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="dbCommand"></param>
        /// <param name="cmdParms"></param>
        public static void BuildDBParameter(Database db, DbCommand dbCommand, List<MyParameter> cmdParms)
         {

            foreach (MyParameter parameter in cmdParms)
             {
               // Only Input sends its Value. Every other Direction, including InputOutput and
               // ReturnValue, is added as an output parameter sized by Size, so no value goes in
               // for it. A null list throws NullReferenceException from foreach.
               if (parameter.Direction == ParameterDirection.Input)
                 {
                     db.AddInParameter(dbCommand, DBChar + parameter.ParameterName, parameter.Dbtype, parameter.Value);
                 }
                 else
                 {
                    db.AddOutParameter(dbCommand, DBChar + parameter.ParameterName, parameter.Dbtype, parameter.Size);
                 }
             }
         }

        /// <summary>
        /// 传入和传出参数
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="InParameters"></param>
        /// <returns></returns>
        public static decimal ExecuteSpReturnId(string storedProcName,List<MyParameter> InParameters)
        {
            // This fixed decimal output parameter, ReturnValue, carries the new ID back, so the
            // procedure must declare an output parameter with that name.
            MyParameter OutParameter = new MyParameter("ReturnValue", DbType.Decimal, 10, -1);
            int rowsAffected = 0;
            // ExecuteSp binds the inputs plus this output, runs the procedure and returns the
            // output value once execution has finished; FormatCom.ToInt then converts it.
            int retId = FormatCom.ToInt(ExecuteSp(storedProcName, InParameters, OutParameter, ref rowsAffected));
            // The ID is used only when the provider reports at least one affected row. A count of
            // zero or below, such as the -1 ADO.NET returns when row counts are switched off,
            // gives -2 even if ReturnValue was set.
            if (rowsAffected > 0)
                return retId;
            else return -2;
        }

        /// <summary>
        /// 传入和传出参数
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="InParameters"></param>
        /// <param name="OutParameter"></param>
        /// <param name="rowsAffected"></param>
        /// <returns></returns>
        public static object ExecuteSp(string storedProcName, List<MyParameter> InParameters,MyParameter OutParameter,ref int rowsAffected)
        {
            // Inputs are bound first and the extra output last. Output values exist only after
            // ExecuteNonQuery completes, which is why GetParameterValue is called after it, using
            // the same prefixed name.
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetStoredProcCommand(storedProcName);
            BuildDBParameter(db, cmd, InParameters);
            db.AddOutParameter(cmd, DBChar + OutParameter.ParameterName, OutParameter.Dbtype, OutParameter.Size);
            cmd.CommandTimeout = defOuttime;
            // On success, rowsAffected is written before the output value is returned. If the call
            // throws, the caller's variable keeps its previous value.
            rowsAffected = db.ExecuteNonQuery(cmd);
            return db.GetParameterValue( cmd, DBChar + OutParameter.ParameterName);

        }

        /// <summary>
        /// 执行一条计算查询结果语
        /// ("select @@Identity")
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static int InsertSql(string strSql)
        {
          // A second statement is appended so the same batch returns the identity generated in
          // this session. ExecuteScalar takes the first column of the first row of the first
          // result set, which is that identity because the INSERT itself returns no rows.
          strSql=strSql+ ";Select @@Identity";
          try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                return FormatCom.ToInt(db.ExecuteScalar(dbCommand));
            }
            catch (Exception ex)
            {
                // The logged text includes the appended SELECT and the full exception, and the
                // exception is then rethrown to the caller.
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 执行一条插入计算查询结果语
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static int InsertSql(string strSql, List<MyParameter> cmdParms)
        {

            try
            {
                // Here the suffix is appended inside the try block. Unlike the overload without
                // parameters, this one logs only ex.Message, so the stack trace does not reach the
                // log.
                strSql = strSql + ";Select @@Identity";
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, cmdParms);
                dbCommand.CommandTimeout = defOuttime;
                return FormatCom.ToInt(db.ExecuteScalar(dbCommand));
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.Message);
                throw ex;
            }
        }

       /// <summary>
        /// 执行一条SqlServer数据待更新语句
       /// </summary>
       /// <param name="strSql"></param>
       /// <returns></returns>
        public static int ExecuteSql(string strSql)
        {

            try
            {
                // Returns the provider's affected-row count. Each call creates its own Database
                // and command, and ExecuteNonQuery opens and closes the connection around this one
                // statement.
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// 执行一条待更新语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static int ExecuteSql(string strSql, List<MyParameter> cmdParms)
        {

            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                // Names used in strSql must carry the DBChar prefix, so a MyParameter named code
                // is referred to as @code.
                BuildDBParameter(db, dbCommand, cmdParms);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static bool ExecuteSql(List<string> SQLStringList)
        {
            // index counts the statements handled so far, so after an exception it points at the
            // statement that failed, for the log. If every statement ran and Commit itself fails,
            // index equals Count and only the exception is logged.
            int index = 0;
            Database db = DatabaseFactory.CreateDatabase();
            // One connection and one transaction cover the whole list, so either every statement
            // commits or a failure rolls back all the earlier ones.
            using (DbConnection connection = db.CreateConnection())
            {
                connection.Open();
                DbTransaction trans = connection.BeginTransaction();
                try
                {

                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        string strsql = SQLStringList[n].ToString();
                        // Entries whose trimmed text is empty or a single character are skipped,
                        // but they are still counted, so index keeps matching positions in the
                        // list.
                        if (strsql.Trim().Length > 1)
                        {
                            DbCommand dbCommand = db.GetSqlStringCommand(strsql);
                            dbCommand.CommandTimeout = defOuttime;
                            // Passing trans makes the Database run the command on the
                            // transaction's connection instead of opening a separate one.
                            db.ExecuteNonQuery(dbCommand, trans);
                        }
                        index += 1;
                    }
                    trans.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown, so the caller learns of the failure only
                    // through the false result and the log entry.
                    trans.Rollback();
                    if (index < SQLStringList.Count)
                    {
                        LogUnit.Error(typeof(DBAccess), SQLStringList[index].ToString() + " " + ex.ToString());
                    }
                    else
                    {
                        LogUnit.Error(typeof(DBAccess), ex.ToString());
                    }   
                    return false;
                }
                finally {
                    // The using block would also dispose the connection; closing it here releases
                    // it as soon as the method leaves either the success path or the failure path.
                    connection.Close();
                }
            }
		}

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">带参数的SQL语句，按字典的次序执行（OrderedDictionary 保持加入的次序）</param>		
        public static bool ExecuteSql(IDictionary SQLStringList)
        { 
            // Each key is SQL text and each value is its List<MyParameter>. Statements run in the
            // dictionary's enumeration order, which matches insertion order only for ordered types
            // such as OrderedDictionary.
            Database db = DatabaseFactory.CreateDatabase();
            using (DbConnection connection =db.CreateConnection())
            {
                connection.Open();

                DbTransaction trans = connection.BeginTransaction();
                try
                {
                    foreach (DictionaryEntry myDE in SQLStringList)
                    {
                        string strsql = myDE.Key.ToString();
                        // A value that is not a List<MyParameter> throws InvalidCastException. A
                        // null value, for a statement that is not skipped, makes BuildDBParameter
                        // throw NullReferenceException. Either way the exception is caught below,
                        // the transaction rolls back and the method returns false.
                        List<MyParameter> cmdParms = (List<MyParameter>)myDE.Value;
                        if (strsql.Trim().Length > 1)
                        {
                            DbCommand dbCommand =db.GetSqlStringCommand(strsql);
                            BuildDBParameter(db, dbCommand, cmdParms);
                            dbCommand.CommandTimeout = defOuttime;
                            db.ExecuteNonQuery(dbCommand, trans);
                        }
                    }
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // Unlike the List overload, only the exception is logged here, not the
                    // statement that failed.
                    LogUnit.Error(typeof(DBAccess), ex.ToString());
                    return false;
                }
                finally {
                    connection.Close();
                }
            }
		}

        #region 执行带返回值的语句
        /// <summary>
        /// 执行存储过程，不返回结果集
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <returns></returns>
        public static int ExecuteSp(string storedProcName)
        {
            // Runs a procedure without parameters and returns the affected-row count the provider
            // reports.
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess),storedProcName+" "+ ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行存储过程，不返回结果集
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteSp(string storedProcName, List<MyParameter> parameters)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                // Output parameters in the list are bound, but their values are never read back
                // because the command stays local; use the overload that takes an OutParameter to
                // get one back.
                BuildDBParameter(db, dbCommand, parameters);
                dbCommand.CommandTimeout = defOuttime; 
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess),storedProcName+" "+ ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行存储过程，不返回结果集，可以调整调用时间
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteSp(string storedProcName, List<MyParameter> parameters,int Times)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                BuildDBParameter(db, dbCommand, parameters);
                // Times is in seconds and replaces defOuttime; in ADO.NET a value of 0 means the
                // command waits with no limit.
                dbCommand.CommandTimeout = Times;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), storedProcName + " " + ex.ToString());
                throw ex;
            }
        } 

        /// <summary>
        /// 执行sql语句，待Image字段的操作
        /// </summary>
        /// <param name="strSql">SQL更新语句</param>
        /// <param name="content">Image字段的内容</param>
        /// <returns></returns>
        public static int ExecuteSql(string strSql, string content)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                // The statement must refer to the value as DBChar plus content, for example
                // @content, and it is always bound as DbType.String whatever the column type.
                db.AddInParameter(dbCommand, DBChar + "content", DbType.String, content);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                // The whole content text is written to the log together with the statement, so
                // large values make large log entries.
                LogUnit.Error(typeof(DBAccess), "strSql:" + strSql + "content:" + content + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行存储过程，待Image字段的操作
        /// </summary>
        /// <param name="strSql">存储过程名称</param>
        /// <param name="content">Image字段的内容</param>
        /// <returns></returns>
        public static object ExecuteSqlSp(string strSql, string content)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetStoredProcCommand(strSql);
                // Uses the same @content binding as ExecuteSql(string, string), but strSql is a
                // procedure name here, and the result is the affected-row count boxed as object.
                db.AddInParameter(dbCommand, DBChar + "content", DbType.String, content);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), "ExecuteSqlSp strSql:" + strSql + "content:" + content + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行一条sql语句，主要是向一个包含Image字段的表中插入Image字段值
        /// </summary>
        /// <param name="strSql">要执行的sql语句 例如:update [IMAGES] set [Content]=@image1 where [ID]=8</param>
        /// <param name="images">字段的值(二进制类型)</param>
        /// <returns></returns>
        public static int ExecuteSqlInsertImg(string strSql, byte[] images)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                // The statement must contain @image1, and the byte array is bound as DbType.Binary
                // under that name.
                db.AddInParameter(dbCommand, DBChar + "image1", DbType.Binary, images);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteNonQuery(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), "ExecuteSqlInsertImg strSql:" + strSql + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// 执行一条计算查询结果语
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string strSql)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                // No CommandTimeout is set here, so the provider default applies instead of
                // defOuttime. GetMaxID, NewId and Now run through this method and get the same
                // default.
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                object obj = db.ExecuteScalar(dbCommand);
                // Both null (no rows) and DBNull (a NULL first column) are returned as null, so
                // callers have only one value to test.
                if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                {
                    return null;
                }
                else
                {
                    return obj;
                }
            }
            catch (Exception ex)
            {
                // Only the exception is logged here; strSql is not included, unlike the
                // parameterized overload.
                LogUnit.Error(typeof(DBAccess), ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语
        /// ("select @@Identity")
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string strSql, List<MyParameter> cmdParms)
        {
            
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, cmdParms);
                object obj = db.ExecuteScalar(dbCommand);
                if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                {
                    return null;
                }
                else
                {
                    return obj;
                }
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语,执行存储过程
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static object ExecuteScalarSp(string storedProcName, List<MyParameter> cmdParms)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                BuildDBParameter(db, dbCommand, cmdParms);
                dbCommand.CommandTimeout = defOuttime;
                // Unlike the ExecuteScalar overloads, DBNull is returned as it is rather than
                // being turned into null.
                return db.ExecuteScalar( dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), storedProcName + " " + ex.ToString());
                throw ex;
            }
        }
        #endregion

        #region 执行带有返回结果集的语句
        /// <summary>
        /// 执行sql查询操作，返回数据读取器
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static IDataReader QueryReader(string strSql)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = defOuttime;
                // The reader is returned open. The caller must close or dispose it, because that
                // is what releases the connection opened for it.
                return db.ExecuteReader( dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 执行sql查询操作，返回数据读取器
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static IDataReader QueryReader(string strSql,int times)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                // times is in seconds and replaces defOuttime for this reader.
                dbCommand.CommandTimeout = times;
                return db.ExecuteReader(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行sql查询操作，返回数据读取器
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static IDataReader QueryReader(string strSql, List<MyParameter> cmdParms)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, cmdParms);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteReader(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行存储过程操作，返回数据读取器
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static IDataReader QueryReaderSp(string storedProcName, List<MyParameter> parameters)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                BuildDBParameter(db, dbCommand, parameters);
                dbCommand.CommandTimeout = defOuttime;
                return db.ExecuteReader( dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), storedProcName + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行查询，结果为DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static DataSet Query(string strSql)
        {
            // Delegates to the timed overload with defOuttime.
            return Query(strSql, defOuttime);
        }

        /// <summary>
        /// 执行查询，结果为DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static DataSet Query(string strSql,int Times)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                dbCommand.CommandTimeout = Times;
                // Each result set the statement returns becomes one table in the DataSet;
                // DBUnit.HasRow looks only at the first of these tables.
                return db.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql+" "+ex.ToString());
                throw ex;
            }
        }

        public static DataSet Query(string strSql, List<MyParameter> cmdParms)
        {
            // Delegates to the timed overload with defOuttime.
            return Query(strSql, cmdParms, defOuttime);
        }
         
        /// <summary>
        /// 执行查询，结果为DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="cmdParms"></param>
        /// <returns></returns>
        public static DataSet Query(string strSql, List<MyParameter> cmdParms, int Times)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                DbCommand dbCommand = db.GetSqlStringCommand(strSql);
                BuildDBParameter(db, dbCommand, cmdParms);
                dbCommand.CommandTimeout = Times;
                return db.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(DBAccess), strSql + " " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 执行查询，结果为DataSet
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataSet QuerySp(string storedProcName, List<MyParameter> parameters)
        {
            // Delegates to the timed overload with defOuttime.
            return QuerySp( storedProcName, parameters, defOuttime);
        }

        /// <summary>
        /// 执行查询，结果为DataSet
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataSet QuerySp(string storedProcName, List<MyParameter> parameters,int Times)
        {
            try
            {
                Database db = DatabaseFactory.CreateDatabase();
                 DbCommand dbCommand = db.GetStoredProcCommand(storedProcName);
                 BuildDBParameter(db, dbCommand, parameters);
                 dbCommand.CommandTimeout = Times;
                 return db.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                // This overload rethrows without logging, unlike the other query methods.
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Cache for PagestoredProcName; null means the name is taken from DataDType on the next
        /// read.
        /// </summary>
        private static string pagestoredProcName=null;

        public static string PagestoredProcName
        {
            get {
                // The derived name is kept, so a later change to DataDType has no effect. Setting
                // null through the setter makes it be derived again, and setting any other name
                // makes the paging Query overloads call that procedure instead.
                if(pagestoredProcName==null)
                {
                    switch (DataDType)
                    {
                        case DataBaseType.Oracle:
                            pagestoredProcName = "Pkg_Pager.Sp_BasePager";
                            break;
                        case DataBaseType.MsSql:
                            pagestoredProcName = "Sp_BasePager";
                            break;
                        case DataBaseType.MySql:
                            pagestoredProcName = "Sp_BasePager";
                            break;
                        case DataBaseType.DB2:
                            pagestoredProcName = "";
                            break;
                    }
                }
                return pagestoredProcName;
            }
            set { pagestoredProcName = value; }
        }
        #region Oracle具体定制                                                                                                                                        

 

        /// <summary>
        /// 通用分页方法存储过程
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="Where">条件(不带where)</param>
        /// <param name="OrderColumn">排序的字段(包括inc字样)</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, string orderStyle , int Times,ref int allCount)
        {
            // Builds the fixed parameter set the paging procedure expects: table name, filter text
            // without the WHERE keyword, order column, order style, page index and page size, plus
            // the output p_totalRecords, which carries the total number of matching rows.
            try
            {
            List<MyParameter> parameters = new List<MyParameter>();
            List<MyParameter> outParameters = new List<MyParameter>();
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbCommand = db.GetStoredProcCommand(PagestoredProcName);
            parameters.Add(new MyParameter("p_tableName", DbType.String, TableName));
            parameters.Add(new MyParameter("p_strWhere", DbType.String,250,Where));
            parameters.Add(new MyParameter("p_orderColumn", DbType.String, OrderColumn));
            parameters.Add(new MyParameter("p_orderStyle", DbType.String, orderStyle));
            parameters.Add(new MyParameter("p_pageIndex", DbType.Int32, PageIndex));
            parameters.Add(new MyParameter("p_pageSize", DbType.Int32, PageSize));
            // Inputs are added before the output, and every name gets the DBChar prefix, so the
            // procedure must declare parameters under exactly these names.
            BuildDBInParameter(db, dbCommand, parameters);
            outParameters.Add(new MyParameter("p_totalRecords", DbType.Int32,  PageIndex));
            BuildDBOutParameter(db, dbCommand, outParameters) ;
            dbCommand.CommandTimeout = Times;
            // The rows of the requested page come back in the DataSet. The output total can be
            // read only once execution has finished, so allCount is assigned after ExecuteDataSet.
            DataSet ds = db.ExecuteDataSet(dbCommand);
            allCount = FormatCom.ToInt( db.GetParameterValue( dbCommand, DBChar + outParameters[0].ParameterName));
            return ds;
            }
            catch (Exception ex)
            {
                // The log names the table but not the filter or the paging arguments.
                LogUnit.Error(typeof(DBAccess), "Query(" + TableName + ") " + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// 通用分页方法存储过程
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="Where">条件(不带where)</param>
        /// <param name="OrderColumn">排序的字段(包括inc字样)</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName,int PageSize, int PageIndex, string Where, string OrderColumn,ref int allCount)
        {
            // Passes an empty orderStyle and defOuttime on to the full overload.
            return Query(TableName, PageSize, PageIndex, Where, OrderColumn, "",defOuttime,ref allCount);
        }

        /// <summary>
        /// 通用分页方法存储过程
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="Where">条件(不带where)</param>
        /// <param name="OrderColumn">排序的字段(包括inc字样)</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, string orderStyle, ref int allCount)
        {
            // Passes defOuttime on to the full overload, keeping the caller's orderStyle.
            return Query(TableName, PageSize, PageIndex, Where, OrderColumn,orderStyle, defOuttime, ref allCount);
        }

        /// <summary>
        /// 通用分页方法存储过程
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="Where">条件(不带where)</param>
        /// <param name="OrderColumn">排序的字段(包括inc字样)</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName, int PageSize, int PageIndex, string Where, string OrderColumn, int Times, ref int allCount)
        {
            // Passes an empty orderStyle on to the full overload, keeping the caller's timeout.
            return Query(TableName, PageSize, PageIndex, Where, OrderColumn, "", Times, ref allCount);
        }


        /// <summary>
        /// 通用分页方法存储过程
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Where">条件(不带where)</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName,int pageSize, int pageIndex, string Where, ref int allCount)
        {
            // Orders by the column id. The call then reaches the full overload with an empty
            // orderStyle and defOuttime, so a call with a page size of 20 and page 3 sends
            // p_orderColumn id and p_orderStyle as empty text.
            return Query(TableName, pageSize, pageIndex, Where, "id",ref allCount);
        }

        /// <summary>
        /// 通用分页方法存储过程
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Where">条件(不带where)</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName, int pageSize, int pageIndex, string Where, int Times,ref int allCount)
        {
            // Orders by id like the overload above, but keeps the caller's timeout instead of
            // defOuttime.
            return Query(TableName, pageSize, pageIndex, Where, "id", Times,ref allCount);
        }

        /// <summary>
        /// 通用分页方法存储过程(不带条件)
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="allCount">总数据数</param>
        /// <returns></returns>
        public static DataSet Query(string TableName, int pageSize, int pageIndex, ref int allCount)
        {
            // An empty filter selects all rows, and the overload it calls orders them by id.
            return Query(TableName, pageSize, pageIndex, "",  ref allCount);
        }
        #endregion
    }
}
