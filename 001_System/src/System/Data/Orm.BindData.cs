/*
 * Maps DataRow values onto a new T by matching each public property to the column named by
 * EntityAttribute.GetFieldName. The DataTable overload repeats this for every row, in row order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using CALNERO.Data;

namespace System.Data
{
    public partial class Orm<T> where T:class
    {
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public T BindData(DataRow dr)
        {
            // T needs a public parameterless constructor; otherwise Activator throws before any
            // property is read.
            T entity = Activator.CreateInstance<T>();
            Type objType = entity.GetType();
            PropertyInfo[] _Propertys = objType.GetProperties();
            foreach (PropertyInfo p in _Propertys)
            { //    下面可以根据字段的类型进行判断如何赋值
                try
                {
                    string dbfiledname = EntityAttribute.GetFieldName(p);
                    // Properties mapped to "-" have no column and keep their default value.
                    if (dbfiledname == "-")
                    {
                        dbfiledname = p.Name;
                        continue;
                    }
                    // A missing column throws here. The catch below logs the error and moves on,
                    // so one bad mapping leaves that property at its default while the rest still
                    // bind.
                    object oo = dr[dbfiledname];
                    // DBNull leaves the property untouched rather than assigning null.
                    if (oo == DBNull.Value) continue;
                    string datatype = p.PropertyType.Name;
                   
                    switch (datatype)
                    {
                        default:
                            // The column value is assigned as it is, so its runtime type must fit
                            // the property type. For example, an Int64 column going into an int
                            // property throws and is logged.
                            if (p != null && oo!=null) p.SetValue(entity, oo, null);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogUnit.Error(typeof(Orm<T>), ex.ToString());
                }
            }
            return entity;
        }
        /// <summary>
        /// 查询表记录
        /// </summary>
        /// <returns></returns>
        public List<T> BindData(DataTable dt)
        {
            List<T> list = new List<T>();
            // A null table gives an empty list, not null.
            if (dt != null)
            {
                int count = dt.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    T entity = BindData(dr);
                    list.Add(entity);
                }
            }
            return list;
        }
    }
}
