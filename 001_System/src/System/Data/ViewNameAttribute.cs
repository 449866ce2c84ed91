/*
 * Attribute storing the constructor's string in the settable Viewname property for reflection.
 */
using System;

namespace System.Data
{
    /// <summary>
    /// 和数据库视图对应的属性
    /// </summary>
    public class ViewNameAttribute : Attribute
    {
        public ViewNameAttribute(string viewname)
        {
            Viewname = viewname;
        }

        public string Viewname { get; set; }
    }
}
