/*
 * Describes one stored SQL statement: its text, the module and method it serves, the request
 * types, target table, fields, conditions and result parameters, plus audit columns. Create and
 * Modify fill those audit columns from DateTime.Now and from OperatorProvider.Provider.Current().
 * Create runs before the first save, and Modify runs before each update. Create also sets partorg,
 * which Modify leaves as it is.
 */
using System;
using EC.Code;
using CALNERO.Data;

namespace CALNERO.Entity.Api
{
    /// <summary>
    /// 描 述：CB_APIAutoSql
    /// </summary>
    [TableName("cb_apiautosql")]
    [ViewName("v_cb_apiautosql")]
    public class ApiAutoSqlEntity : BaseEntity
    {
        #region 实体成员
        /// <summary>
        /// 主键
        /// </summary>
        [TableKey("key")]
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// SQL语句
        /// </summary>
        public string sqlstring
        {
            get;
            set;
        }
        /// <summary>
        /// 模块
        /// </summary>
        public string module
        {
            get;
            set;
        }
        /// <summary>
        /// 模块功能
        /// </summary>
        public string method
        {
            get;
            set;
        }
        /// <summary>
        /// URL请求类型
        /// </summary>
        public string sqltype
        {
            get;
            set;
        }
        /// <summary>
        /// 返回参数
        /// </summary>
        public string resultparam
        {
            get;
            set;
        }
        /// <summary>
        /// 表名
        /// </summary>
        public string tablename
        {
            get;
            set;
        }
        /// <summary>
        /// 字段列
        /// </summary>
        public string fields
        {
            get;
            set;
        }
        /// <summary>
        /// 参数条件
        /// </summary>
        public string conditions
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get;
            set;
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime createdate
        {
            // A non-nullable DateTime, so until Create runs it holds DateTime.MinValue rather than
            // null.
            get;
            set;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createuserid
        {
            get;
            set;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createusername
        {
            get;
            set;
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime modifydate
        {
            // Also non-nullable, so a record that Modify has never touched carries
            // DateTime.MinValue here.
            get;
            set;
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string modifyuserid
        {
            get;
            set;
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string modifyusername
        {
            get;
            set;
        }
        /// <summary>
        /// 部门
        /// </summary>
        public string partorg
        {
            get;
            set;
        }
        #endregion
        #region 扩展操作
        /// <summary>
        /// 创建
        /// </summary>
        /// <returns></returns>
        public void Create()
        {
            // DateTime.Now gives local time, not UTC.
            this.createdate = DateTime.Now;
            // Current() is called once for each field, so Create makes three separate operator
            // lookups; if it returned null, the member access would throw NullReferenceException.
            this.createuserid = OperatorProvider.Provider.Current().UserId;
            this.createusername = OperatorProvider.Provider.Current().UserName;
            this.partorg = OperatorProvider.Provider.Current().PartOrg;
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Modify()
        {
            // Only the three modification fields change here, so the creation fields and partorg
            // keep whatever values the entity already holds.
            this.modifydate = DateTime.Now;
            this.modifyuserid = OperatorProvider.Provider.Current().UserId;
            this.modifyusername = OperatorProvider.Provider.Current().UserName;
        }
        #endregion
        /// <summary>
        /// HTTP请求类型
        /// </summary>
        public string httpmethod
        {
            // Kept apart from sqltype, so the two request-type fields can differ.
            get;
            set;
        }
        /// <summary>
        /// 执行动作
        /// </summary>
        public string operation
        {
            get;
            set;
        }
    }
}
