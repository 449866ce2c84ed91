/*
 * Record for t_ormtest that carries both the project's TableName and ViewName attributes and the
 * DataAnnotations Table attribute, all naming the same table. Create stamps both the creation and
 * the modification audit fields with the current operator and time. Modify refreshes only the
 * modification fields. partorg is set by neither method.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using EC.Code;
using CALNERO.Data;

namespace CALNERO.Entity.Other
{
    /// <summary>
    /// 描 述：t_ormtest
    /// </summary>
    [TableName("t_ormtest")]
    [ViewName("v_t_ormtest")]
    [Table("t_ormtest")]
    public class ORMTESTEntity : BaseEntity
    {
        #region 公共字段

        #endregion

        #region 实体成员
        /// <summary>
        /// 主键
        /// </summary>
        [TableKey("key")]
        public Nullable<int> id
        {
            // Because id is a nullable int, a new entity holds null rather than 0 before it gets a
            // key.
            get;
            set;
        }
        public string testName
        {
            get;
            set;
        }
        /// <summary>
        /// The name remrk is used as it stands, with no remark property in this class.
        /// </summary>
        public string remrk
        {
            get;
            set;
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime createdate
        {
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
        public string modifyusername
        {
            get;
            set;
        }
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
            // DateTime.Now is read again on the modifydate line below, so createdate and
            // modifydate can differ by a few ticks.
            this.createdate = DateTime.Now;
            // Create makes six separate Current() lookups; if one returned null, the member access
            // would throw.
            this.createuserid = OperatorProvider.Provider.Current().UserId;
            this.createusername = OperatorProvider.Provider.Current().UserName;
            this.modifydate = DateTime.Now;
            this.modifyuserid = OperatorProvider.Provider.Current().UserId;
            this.modifyusername = OperatorProvider.Provider.Current().UserName;
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Modify()
        {
            // createdate, createuserid and createusername are left untouched, so an update keeps
            // whatever values the entity already holds for them.
            this.modifydate = DateTime.Now;
            this.modifyuserid = OperatorProvider.Provider.Current().UserId;
            this.modifyusername = OperatorProvider.Provider.Current().UserName;
        }
        #endregion
    }
}
