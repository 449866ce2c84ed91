/*
 * Generates and runs SQL for entity type T, taking table, view and key names from EntityAttribute
 * and treating each public property as a column unless it is mapped to "-". Inserts and updates
 * also skip any property named id. Insert and Update build parameterised statements through
 * InsertSql and UpdateSql, which fill a caller-supplied MyParameter list via NewParameter. The
 * single-argument InsertSql and UpdateSql overloads instead inline values as literals escaped by
 * EscapeSqlValue. Reads go through DBAccess.Query: ResultTable reduces the DataSet to its first
 * table, or to null when there are no rows, and BindData turns the rows into entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using CALNERO.Data;

namespace System.Data
{
    /// <summary>
    /// 数据基本操作类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Obsolete("过期 建议使用 IEeasyOrm<T> orm=OrmFactory.CreateOrm<T>( )  ")]
    public partial class Orm<T> where T : class
    {
        #region 新增加方法组
        /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(T entity)
        {
            // Builds a parameterised INSERT and hands the text and the filled parameter list to
            // DBAccess.InsertSql. InsertSql fills the list as a side effect, so the list must
            // exist before that call.
            List<MyParameter> myParameterList = new List<MyParameter>();
            string sql = InsertSql(entity, myParameterList);
            return DBAccess.InsertSql(sql, myParameterList);
        }

        public string InsertSql(T entity, List<MyParameter> myParameterList)
        {
            Type objType = entity.GetType();
            PropertyInfo[] _Propertys = objType.GetProperties();
            // Fewer than two public properties throws, because a lone id property would leave no
            // columns to insert.
            if (_Propertys.Count() > 1)
            {
                // TableName() falls back to tab plus the class name when no TableNameAttribute is
                // set.
                string strsql = "Insert into " + TableName();
                string fieldstr = "";
                string valuestr = "";
                foreach (PropertyInfo p in _Propertys)
                {
                    // A property named id in any casing is skipped, whatever its
                    // FieldNameAttribute says.
                    if (p.Name.ToLower().CompareTo("id") == 0) continue;
                    string dbfiledname = EntityAttribute.GetFieldName(p);
                    if (dbfiledname == "-") continue;
                    fieldstr = fieldstr + dbfiledname + ",";
                    // Brackets stay in the column list but are stripped from the parameter name;
                    // for example, column [Order] gets placeholder @Order.
                    dbfiledname = dbfiledname.Replace("]", "").Replace("[", "");
                    valuestr = valuestr + "@" + dbfiledname + ",";
                    MyParameter par = NewParameter(entity,p, dbfiledname);
                    myParameterList.Add(par);
                }
                // Drops the trailing comma left by the loop. If every property was skipped the
                // strings are empty, and Remove throws ArgumentOutOfRangeException.
                fieldstr = fieldstr.Remove(fieldstr.Length - 1);
                valuestr = valuestr.Remove(valuestr.Length - 1);
                strsql = strsql + "(" + fieldstr + ") values (" + valuestr + ")";
                return strsql;
            }
            else
            {
                throw new Exception("对象没有属性");
            }
        }

       /// <summary>
       /// 生成插入sql String方式
       /// </summary>
       /// <param name="entity"></param>
       /// <returns></returns>
        public string InsertSql(T entity)
        {
            // Builds the same INSERT but writes values into the text instead of using parameters.
            // The case is chosen by GetFieldType, so nullable properties follow their underlying
            // type.
            Type objType = entity.GetType();
            PropertyInfo[] _Propertys = objType.GetProperties();
            if (_Propertys.Count() > 1)
            {
                string strsql = "Insert into " + TableName();
                string fieldstr = "";
                string valuestr = "";
                foreach (PropertyInfo p in _Propertys)
                {
                    if (p.Name.ToLower().CompareTo("id") == 0) continue;
                    string dbfiledname = EntityAttribute.GetFieldName(p);
                    if (dbfiledname == "-") continue;
                    switch (EntityAttribute.GetFieldType(p))
                    {
                        // Strings and dates are wrapped in single quotes with embedded quotes
                        // doubled, so it's becomes 'it''s'. A DateTime is written in its ToString
                        // form.
                        case "String":  
                        case "DateTime":
                            fieldstr = fieldstr + dbfiledname + ",";
                            valuestr = valuestr + "'" + EscapeSqlValue(p.GetValue(entity, null)) + "',";
                            break;
                        case "Int":
                        case "Int32":
                        case "Int64":
                        case "long":
                        case "Double":
                        case "Decimal":
                            fieldstr = fieldstr + dbfiledname + ",";
                            // Numbers are appended with their default string form, unquoted.
                            valuestr = valuestr + p.GetValue(entity, null) + ",";
                            break;
                        case "Boolean":
                            fieldstr = fieldstr + dbfiledname + ",";
                            // Booleans are written as 1 or 0.
                            valuestr = valuestr + ((bool)p.GetValue(entity, null) ? 1 : 0) + ",";
                            break;
                        // Any other type, such as Guid, is quoted and escaped like a string.
                        default:
                            fieldstr = fieldstr + dbfiledname + ",";
                            valuestr = valuestr + "'" + EscapeSqlValue(p.GetValue(entity, null)) + "',";
                            break;
                    }
                }
                fieldstr = fieldstr.Remove(fieldstr.Length - 1);
                valuestr = valuestr.Remove(valuestr.Length - 1);
                strsql = strsql + "(" + fieldstr + ") values (" + valuestr + ")";
                return strsql;
            }
            else
            {
                throw new Exception("对象没有属性");
            }

        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(T entity)
        {
            // Follows the same pattern as Insert. UpdateSql fills the parameter list for the SET
            // values, writes key values into the WHERE text, and DBAccess.ExecuteSql runs the
            // result.
            List<MyParameter> myParameterList = new List<MyParameter>();
            string sql = UpdateSql(entity, myParameterList);
            return DBAccess.ExecuteSql(sql, myParameterList);
        }

        public string UpdateSql(T entity, List<MyParameter> myParameterList)
        {
            Type objType = entity.GetType();
            PropertyInfo[] _Propertys = objType.GetProperties();
            // Unlike UpdateSql(T), this overload returns an empty string instead of throwing when
            // the type has fewer than two properties.
            if (_Propertys.Count() > 1)
            {
                string strsql = "Update " + TableName() + " set ";
                string upstr = "";
                string wherestr = "";
                foreach (PropertyInfo p in _Propertys)
                {
                    // The key test comes before the id check, so a key property named id still
                    // lands in the WHERE clause.
                    bool istablekey = EntityAttribute.IsTableKey(p);
                    if (istablekey)
                    {
                        //主键更新
                        switch (EntityAttribute.GetFieldType(p))
                        {
                            // Integer keys are written unquoted; every other key type is quoted
                            // and escaped.
                            case "Int":
                            case "Int32":
                            case "Int64":
                               case "long":
                                wherestr = wherestr + EntityAttribute.GetFieldName(p) + "=" + p.GetValue(entity,null);
                                break;
                            default:
                                wherestr = wherestr + EntityAttribute.GetFieldName(p) + "='" + EscapeSqlValue(p.GetValue(entity, null)) + "'";
                                break;
                        }
                        continue; 
                    }
                    //非主键更新
                    if (p.Name.ToLower().CompareTo("id") == 0) continue;
                    string dbfiledname = EntityAttribute.GetFieldName(p);
                    if (dbfiledname == "-") continue;
                    // As in InsertSql, brackets stay on the column name but not on the parameter
                    // name.
                    upstr += dbfiledname;
                    dbfiledname = dbfiledname.Replace("]", "").Replace("[", "");
                    upstr = upstr + "= @" + dbfiledname + ",";
                    MyParameter par = NewParameter(entity, p, dbfiledname);
                    myParameterList.Add(par);
                 
                }
                // Removes the trailing comma. An entity with only key or id properties leaves
                // upstr empty, and Remove throws.
                upstr = upstr.Remove(upstr.Length - 1);
                strsql = strsql + upstr + " where " + wherestr;
                return strsql;
            }
            else return "";


        }
        /// <summary>
        /// The literal-value variant of UpdateSql. It builds the WHERE clause the same way and
        /// inlines SET values with the same quoting rules as InsertSql(T).
        /// </summary>
        public string UpdateSql(T entity)
        {
            Type objType = entity.GetType();
            PropertyInfo[] _Propertys = objType.GetProperties();
            if (_Propertys.Count() > 1)
            {
                string strsql = "Update " + TableName() + " set ";
                string upstr = "";
                string wherestr = "";
                foreach (PropertyInfo p in _Propertys)
                {
                    bool istablekey = EntityAttribute.IsTableKey(p);
                    if (istablekey)
                    {
                        //主键更新
                        switch (EntityAttribute.GetFieldType(p))
                        {
                            case "Int":
                            case "Int32":
                            case "Int64":
                            case "Long":
                                wherestr = wherestr + EntityAttribute.GetFieldName(p) + "=" + p.GetValue(entity, null);
                                break;
                            default:
                                wherestr = wherestr + EntityAttribute.GetFieldName(p) + "='" + EscapeSqlValue(p.GetValue(entity, null)) + "'";
                                break;
                        }
                        continue;
                    }
                    //非主键更新
                    if (p.Name.ToLower().CompareTo("id") == 0) continue;
                    string dbfiledname = EntityAttribute.GetFieldName(p);
                    if (dbfiledname == "-") continue;
                    switch (EntityAttribute.GetFieldType(p))
                    {
                        case "String":
                        case "DateTime":
                            upstr = upstr + dbfiledname + "='" + EscapeSqlValue(p.GetValue(entity, null)) + "',";
                            break;
                        case "Int":
                        case "Int32":
                        case "Int64":
                        case "Long":
                        case "Float":
                        case "Double":
                        case "Decimal":
                            upstr = upstr + dbfiledname + "=" + p.GetValue(entity, null) + ",";
                            break;
                        case "Boolean":
                            // Booleans become 1 or 0 in the SET list.
                            upstr = upstr + dbfiledname + "=" + ((bool)p.GetValue(entity, null) == true ? 1 : 0) + ",";
                            break;
                        default:
                            upstr = upstr + dbfiledname + "='" + EscapeSqlValue(p.GetValue(entity, null)) + "',";
                            break;
                    }

                }
                upstr = upstr.Remove(upstr.Length - 1);
                strsql = strsql + upstr + " where " + wherestr;
                return strsql;
            }
            else
            {
                throw new Exception("对象没有属性");
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Always matches a column literally named id, regardless of the table key or
            // FieldNameAttribute.
            string tablename = TableName();
            string sql = "Delete From " + tablename + " where id=" + id + "";
            return DBAccess.ExecuteSql(sql);
        }

        /// <summary>
        /// 按主键删除记录
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        public int Delete(string keyValue)
        {
            string tablename = TableName();
            // The key column name doubles as the parameter name, prefixed with DBAccess.DBChar.
            // The value is always bound as DbType.String, even for numeric keys.
            string sql = "Delete From " + tablename + " where " + TableKey() + "=" + DBAccess.DBChar + TableKey() + "";
            MyParameter par = new MyParameter(TableKey(), DbType.String, keyValue);
            List<MyParameter> myParameterList = new List<MyParameter>();
            myParameterList.Add(par);
            return DBAccess.ExecuteSql(sql, myParameterList);
        }

        /// <summary>
        /// 按条件删除记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int DeleteAll(string where)
        {
            // The condition text is inserted verbatim after WHERE, so it must already be valid SQL
            // for this table.
            string tablename = TableName();
            string sql = "Delete From " + tablename + " where " + where + "";
            return DBAccess.ExecuteSql(sql);
        }

        /// <summary>
        /// Passes the SQL straight to DBAccess without using the table mapping.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            return DBAccess.ExecuteSql(sql);
        }

        /// <summary>
        /// 按条件查询一条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public T FindEntityByWhere(string where)
        {
            // Select returns null when nothing matches (see ResultTable), so a non-null table has
            // at least one row. Only the first row is bound and any further matches are ignored;
            // ordering falls back to the table key.
            DataTable dt = this.Select(where, "");
            if (dt != null)
                return BindData(dt.Rows[0]);
            return null;
        }
        /// <summary>
        /// 按ID 查询一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T FindEntity(int id)
        {
            // Filters on a column literally named id, like Delete(int).
            string where = "id=" + id;
            return FindEntityByWhere(where);
        }

        /// <summary>
        /// 按表键查询一条记录 
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        public T FindEntity(string keyValue)
        {
            // Quotes the key value with escaped single quotes; for example, key Code and value
            // it's give Code='it''s'.
            string where = TableKey() + "='" + EscapeSqlValue(keyValue) + "'";
            return FindEntityByWhere(where);

        }
        /// <summary>
        /// 按条件查询多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public  List<T> SelectEntityList(string where, string orderby)
        {
            // When nothing matches, Select returns null and BindData turns that into an empty
            // list.
            DataTable dt = this.Select(where, orderby);
            return BindData(dt);
        }

        /// <summary>
        /// 按条件查询分页多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<T> SelectEntityList(string where, int pageIndex, int pageSize, out int count)
        {
            // count must be assigned before it can be passed by ref to DBAccess.Query, which uses
            // it to report the record count.
            count = 0;
            string tablename = TableName();
            // Query receives pageSize before pageIndex, the reverse of this method's own parameter
            // order.
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, ref count);
            if (DBUnit.HasRow(ds))
            {
                return BindData(ds.Tables[0]);
            }
            // No rows gives an empty list here, whereas the view-based list methods return null.
            return new List<T>();
        }

        /// <summary>
        ///  按条件查询分页多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<T> SelectEntityList(string where, string orderby, int pageIndex, int pageSize, out int count)
        {
            count = 0;
            string tablename = TableName();
            if (string.IsNullOrEmpty(orderby))
            {
                // Without an explicit order, paging sorts by the table key; for an entity with no
                // key this passes null.
                orderby = TableKey();
            }
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, orderby, ref count);
            if (DBUnit.HasRow(ds))
            {
                return BindData(ds.Tables[0]);
            }
            return new List<T>();
        }

        /// <summary>
        /// 查询表记录
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            // The alias a lets where and orderby strings qualify columns as a.column.
            string sql = "select a.* from " + TableName() + " a ";
            DataSet ds = DBAccess.Query(sql);
            return ResultTable(ds);
        }
       /// <summary>
       /// 通过SQL查询
       /// </summary>
       /// <param name="sql"></param>
       /// <returns></returns>
        public DataTable SelectSql(string sql)
        {
            DataSet ds = DBAccess.Query(sql);
            return ResultTable(ds);
        }
        /// <summary>
        /// 按条件查询表记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public DataTable Select(string where, string orderby)
        {
            string sql = "select a.* from " + TableName() + " a ";
            // where and orderby are spliced in as SQL text; an empty string leaves out the clause.
            if (where != "") sql = sql + " where " + where;
            if (orderby != "")
            {
                sql = sql + " order by  " + orderby;
            }
            else
            {
                // With no explicit order the key column is used; entities without a key get no
                // ORDER BY.
                string tablekey = EntityAttribute.GetTebleKey<T>();
                if (tablekey != null)
                {
                    sql = sql + " order by  " + tablekey;
                }
            }
            DataSet ds = DBAccess.Query(sql);
            return ResultTable(ds);
        }

        /// <summary>
        /// 按条件进行分页查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable Select(string where, int pageIndex, int pageSize, out int count)
        {
            count = 0;
            string tablename = TableName();
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, ref count);
            return ResultTable(ds);
        }

        /// <summary>
        /// 按条件进行分页查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable Select(string where, string orderby, int pageIndex, int pageSize, out int count)
        {
            count = 0;
            string tablename = TableName();
            // Uses the same key fallback for ordering as the paged SelectEntityList.
            if (string.IsNullOrEmpty(orderby))
            {
                orderby = TableKey();
            }
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, orderby, ref count);
            return ResultTable(ds);
        }


        #region 视图操作

        /// <summary>
        /// 查询表记录
        /// </summary>
        /// <returns></returns>
        public DataTable SelectFromView(string where)
        {
            // Reads from ViewName rather than TableName, and adds no ordering.
            string sql = "select a.* from " + ViewName() + " a ";
            if (where != "") sql = sql + " where " + where;
            DataSet ds = DBAccess.Query(sql);
            return ResultTable(ds);
        }
        /// <summary>
        /// 按条件查询表记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public DataTable SelectFromView(string where, string orderby)
        {
            string sql = "select a.* from " + ViewName() + " a ";
            if (where != "") sql = sql + " where " + where;
            // Unlike Select(where, orderby), an empty orderby adds no fallback to the key.
            if (orderby != "") sql = sql + " order by " + orderby;
            DataSet ds = DBAccess.Query(sql);
            return ResultTable(ds);
        }

        /// <summary>
        /// 按条件进行分页查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable SelectFromView(string where, int pageIndex, int pageSize, out int count)
        {
            count = 0;
            string tablename = ViewName();
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, ref count);
            return ResultTable(ds);
        }

        /// <summary>
        /// 按条件进行分页查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable SelectFromView(string where, string orderby, int pageIndex, int pageSize, out int count)
        {
            count = 0;
            string tablename = ViewName();
            if (string.IsNullOrEmpty(orderby))
            {
                // Falls back to T's table key, so the view must expose a column with that name.
                orderby = TableKey();
            }
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, orderby, ref count);
            return ResultTable(ds);
        }

        /// <summary>
        /// 按条件查询一条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public T SelectEntityFromViewByWhere(string where)
        {
            DataTable dt = SelectFromView(where);
            // The row check returns null when no row matches, before Rows[0] is touched.
            if (DBUnit.HasRow(dt))
                return BindData(dt.Rows[0]);
            return null;
        }
        /// <summary>
        /// 按ID 查询一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T FindEntityFromView(int id)
        {
            // Same as FindEntity(int), but queries the view.
            string where = "id=" + id;
            return SelectEntityFromViewByWhere(where);
        }

        /// <summary>
        /// 按表键查询一条记录 
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        public T FindEntityFromView(string keyValue)
        {
            string where = TableKey() + "='" + EscapeSqlValue(keyValue) + "'";
            return SelectEntityFromViewByWhere(where);

        }
        /// <summary>
        /// 按条件查询多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public List<T> SelecEntityListFromView(string where, string orderby)
        {
            // Returns null, not an empty list, when nothing matches, so callers must check before
            // iterating.
            DataTable dt = SelectFromView(where, orderby);
            if (DBUnit.HasRow(dt))
                return BindData(dt);
            return null;
        }

        /// <summary>
        /// 按条件查询分页多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<T> SelecEntityListFromView(string where, int pageIndex, int pageSize, out int count)
        {
            count = 0;
            string tablename = ViewName();
            DataSet ds = DBAccess.Query(tablename, pageSize, pageIndex, where, ref count);
            // Also returns null rather than an empty list when the page has no rows.
            if (DBUnit.HasRow(ds))
                return BindData(ds.Tables[0]);
            return null;
        }

        #endregion 视图操作

        #endregion  新增加方法组


        /// <summary>
        /// 创建新的参数
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="field"></param>
        /// <param name="dbfiledname"></param>
        /// <returns></returns>
        private MyParameter NewParameter(T entity, PropertyInfo field, string dbfiledname)
        {
            // Picks the DbType from PropertyType.Name without unwrapping Nullable. An int? or
            // DateTime? property reports Nullable`1 and falls to the default String branch.
            MyParameter par;
            switch (field.PropertyType.Name)
            {
                case "String":
                    par = new MyParameter(dbfiledname, DbType.String, field.GetValue(entity, null));
                    break;
                case "DateTime":
                    object val = field.GetValue(entity, null);
                    // A null date, or one DateUnit.IsDate rejects, is replaced by
                    // DateUnit.InitDate(). The date is then bound as DbType.String rather than a
                    // date type.
                    if (val == null || !DateUnit.IsDate(val.ToString()))
                    {
                        val = DateUnit.InitDate();
                    }
                    par = new MyParameter(dbfiledname, DbType.String, val);
                    break;
                case "Int32":
                    par = new MyParameter(dbfiledname, DbType.Int32, field.GetValue(entity, null));
                    break;
                case "Int64":
                case "long":
                    par = new MyParameter(dbfiledname, DbType.Int64, field.GetValue(entity, null));
                    break;
                // Double values are bound with DbType.Decimal.
                case "Double":
                case "Decimal":
                    par = new MyParameter(dbfiledname, DbType.Decimal, field.GetValue(entity, null));
                    break;
                case "Boolean":
                    par = new MyParameter(dbfiledname, DbType.Boolean, field.GetValue(entity, null));
                    break;
                default:
                    par = new MyParameter(dbfiledname, DbType.String, field.GetValue(entity, null));
                    break;
            }
            return par;


        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(object value)
        {
            // Doubles each single quote and maps null to an empty string, so it's becomes it''s;
            // callers add the surrounding quotes.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 转换数据集
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataTable ResultTable(DataSet ds)
        {
            // Returns null when there is no DataSet, no tables, or an empty first table, so
            // callers treat null as "no rows". Only the first table is ever returned.
            if (ds == null || ds.Tables.Count==0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return ds.Tables[0];
            }
        }
    }
}
