/*
 * Static front for Orm<T>. Insert and update SQL come from a fresh Orm<T>, which also fills the
 * caller's parameter list. DataRow and DataTable binding both go through one reflective helper,
 * which is why T needs no class constraint there.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CALNERO.Data
{
    /// <summary>
    /// 实体的SQL语句生成和数据绑定，由 Orm&lt;T&gt; 完成
    /// </summary>
    public class SqlGenerator
    {
        public static string InsertSql<T>(T entity, ref List<MyParameter> dbParms) where T : class
        {
            return new Orm<T>().InsertSql(entity, dbParms);
        }

        public static string UpdateSql<T>(T entity, ref List<MyParameter> dbParms) where T : class
        {
            return new Orm<T>().UpdateSql(entity, dbParms);
        }

        public static T BindData<T>(DataRow dr)
        {
            return (T)OrmBindData<T>(typeof(DataRow), dr);
        }

        public static List<T> BindData<T>(DataTable dt)
        {
            return (List<T>)OrmBindData<T>(typeof(DataTable), dt);
        }

        /// <summary>
        /// T 可以是任意类型(FindList2&lt;T2&gt;)，所以 Orm&lt;T&gt; 通过反射生成
        /// </summary>
        private static object OrmBindData<T>(Type dataType, object data)
        {
            // Closes Orm<> over T at run time. It then calls, on a new instance, the public
            // BindData overload whose only parameter is dataType. This needs a parameterless
            // Orm<T> constructor, and the callers cast the object result back.
            Type ormType = typeof(Orm<>).MakeGenericType(typeof(T));
            return ormType.GetMethod("BindData", new[] { dataType }).Invoke(Activator.CreateInstance(ormType), new[] { data });
        }
    }
}
