/*
 * Reads the mapping attributes on entity classes and their properties and turns them into database
 * names: table, view, key column and column names, plus label strings such as remarks. Most
 * lookups fall back to a name built from the class or property name when the attribute is absent
 * or blank. GetOPCName and GetFieldRemark have no fallback and return an empty string. Orm<T>
 * calls these helpers while building its SQL, so changing a fallback rule changes the generated
 * statements for every entity that lacks the attribute.
 */
using System;
using System.Linq;
using System.Reflection;
using CALNERO.Data;

namespace System.Data
{
    /// <summary>
    /// 属性点击调用类
    /// </summary>
   public class EntityAttribute
    {

       /// <summary>
       /// 得到表键名
       /// </summary>
       /// <typeparam name="T"></typeparam>
       /// <returns></returns>
       public static string GetTebleKey<T>()
       {
             // Scans public properties in the order reflection returns them and stops at the first
             // one carrying TableKeyAttribute, so only one key column is ever reported. The
             // returned name honours FieldNameAttribute through GetFieldName.
             Type objType = typeof(T);
             PropertyInfo[] _Propertys = objType.GetProperties();
             foreach (PropertyInfo p in _Propertys)
             {
                 // Passing true also finds attributes declared on overridden base-class members.
                 Attribute[] Myattr = (Attribute[])p.GetCustomAttributes(true);
                 foreach (Attribute attr in Myattr)
                 {
                     if (attr is TableKeyAttribute)
                     {
                         return GetFieldName(p);
                     }
                 }
             }
             // Null means the entity has no key property; Orm<T>.Select relies on this to leave
             // out its default ORDER BY.
             return null;
       }

       /// <summary>
       /// Uses the same attribute test as GetTebleKey, but for a single property. UpdateSql uses it
       /// to send key properties into the WHERE clause instead of the SET list.
       /// </summary>
       public static bool IsTableKey(PropertyInfo prop)
       {
           Attribute[] Myattr = (Attribute[])prop.GetCustomAttributes(true);
           foreach (Attribute attr in Myattr)
           {
               if (attr is TableKeyAttribute)
               {
                   return true;
               }
           }
           return false;
       }

       /// <summary>
       /// 得到表名
       /// </summary>
       /// <typeparam name="T"></typeparam>
       /// <returns></returns>
       public static string GetTableName<T>()
       {
           Type ObjType = typeof(T);
           string tablename="";
           // Attributes are read with inherit set to false, so a TableNameAttribute on a base
           // class is not seen by derived entities.
           object[] attr = ObjType.GetCustomAttributes(typeof(TableNameAttribute), false);
           if(attr!=null && attr.Count()>0)
           {
           tablename = (attr[0] as TableNameAttribute).TableName;
           }
           // A missing attribute or a blank name falls back to the prefixed class name; for
           // example, class User maps to tabUser.
           if (tablename=="")
           {
               tablename = "tab"+ObjType.Name;
           }
           return tablename;
       }

       /// <summary>
       /// 得到视图表名
       /// </summary>
       /// <typeparam name="T"></typeparam>
       /// <returns></returns>
       public static string GetViewName<T>()
       {
           Type ObjType = typeof(T);
           string tablename = "";
           object[] attr = ObjType.GetCustomAttributes(typeof(ViewNameAttribute), false);
           if (attr != null && attr.Count()>0)
           {
               tablename = (attr[0] as ViewNameAttribute).Viewname;
               LogUnit.Debug("viewname="+tablename);
           }
           // Uses the same fallback rule as tables but with a different prefix, so class User maps
           // to v_User.
           if (tablename == "")
           {
               tablename = "v_" + ObjType.Name;
           }
           return tablename;
       }


       /// <summary>
       /// 得到数据库字段名
       /// </summary>
       /// <param name="field"></param>
       /// <returns></returns>
       public static string GetFieldName(PropertyInfo field)
       {
           string fieldname = "";
           object[] attr = field.GetCustomAttributes(typeof(FieldNameAttribute),false);
           if (attr != null && attr.Count() > 0)
           {
               fieldname = (attr[0] as FieldNameAttribute).FieldName;
           }
           // Without FieldNameAttribute the column equals the property name. The value "-" is
           // returned unchanged, and Orm<T> treats it as "not mapped".
           if (fieldname == "")
           {
               fieldname =field.Name;
           }
           return fieldname;
       }

       /// <summary>
       /// 得到图片字段
       /// </summary>
       /// <param name="field"></param>
       /// <returns></returns>
       public static string GetOPCName(PropertyInfo field)
       {
           string fieldname = "";
           object[] attr = field.GetCustomAttributes(typeof(OPCNameAttribute), false);
           if (attr != null && attr.Count() > 0)
           {
               fieldname = (attr[0] as OPCNameAttribute).KeyName;
           }
          
           // There is no fallback here: a property without OPCNameAttribute yields an empty
           // string.
           return fieldname;
       }

       /// <summary>
       /// 得到字段备注
       /// </summary>
       /// <param name="field"></param>
       /// <returns></returns>
       public static string GetFieldRemark(PropertyInfo field)
       {
           string remark = "";
           object[] attr = field.GetCustomAttributes(typeof(FieldRemarkAttribute), false);
           if (attr != null && attr.Count() > 0)
           {
               remark = (attr[0] as FieldRemarkAttribute).KeyName;
           }
           return remark;
       }

       /// <summary>
       /// 得到字段类型
       /// </summary>
       /// <param name="p"></param>
       /// <returns></returns>
       public static string GetFieldType(PropertyInfo p)
       {
           Type ObjType = p.PropertyType;
           // Nullable types are unwrapped, so int? reports Int32 and DateTime? reports DateTime.
           // This lets the Orm switches treat them like their plain types.
           if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
           {
               ObjType = p.PropertyType.GetGenericArguments()[0];
           }
           return ObjType.Name;
       }

       /// <summary>
       /// 得到对象的属性值
       /// </summary>
       /// <param name="obj"></param>
       /// <param name="propertyname"></param>
       /// <returns></returns>
       public static object GetPropertyValue(object obj, string propertyname)
       {
           Type objType = obj.GetType();
           PropertyInfo p = objType.GetProperty(propertyname);
           if (p != null)
           {
               // A null result is ambiguous: it means either there is no such public property or
               // the property's value is null.
               return p.GetValue(obj, null);
           }
           return null;
       }

       /// <summary>
       /// 得到对象的属性
       /// </summary>
       /// <param name="obj"></param>
       /// <param name="propertyname"></param>
       /// <returns></returns>
       protected PropertyInfo GetField(object obj, string propertyname)
       {
           // Unlike the other helpers, this is an instance member. It returns null when the type
           // has no public property with exactly that name.
           Type objType = obj.GetType();
           PropertyInfo p = objType.GetProperty(propertyname);
           if (p != null)
           {
               return p;
           }
           return null;
       }

   }

}
