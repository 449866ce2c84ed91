using System;

namespace System.Data
{
    /// <summary>
    /// 用来和表格中的特定字段相对应，以描述字段的英文名，字段类型
    /// </summary>
   public class FieldNameAttribute : Attribute
    {
        /// <summary>
        /// 字段的英文名
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 字段的类型
        /// </summary>
        public string FieldType { get; set; }

        /// <summary>
        /// 字段的属性描述
        /// </summary>
        /// <param name="fieldname">英文字段名</param>
        /// <param name="fieldtype">字段类型</param>
        public FieldNameAttribute(string fieldname, string fieldtype)
        { 
          // Both values are stored as given. FieldType is free text, not a System.Type.
          FieldName=fieldname;
          FieldType = fieldtype;
        }
    }
}
