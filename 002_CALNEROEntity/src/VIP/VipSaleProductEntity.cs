using EC.Code;
using System;

namespace CALNERO.Entity.VIP
{
    /// <summary>
    /// 描 述：套餐管理
    /// </summary>
    [TableName("vip_vipsaleproduct")]
    [ViewName("v_vip_vipsaleproduct")] 
    public class VipSaleProductEntity
    { 
        #region 实体成员
        /// <summary>
        /// 主键
        /// </summary>
        [TableKey("key")]
        public Nullable<int> id
        {
            // The key is nullable, so a new package can carry no id until one is assigned; Modify
            // always overwrites it.
            get;
            set;
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string salecode
        {
            get;
            set;
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string salename
        {
            get;
            set;
        }
        /// <summary>
        /// 产品描述
        /// </summary>
        public string description
        {
            get;
            set;
        }
        /// <summary>
        /// 产品图片
        /// </summary>
        public string imgurl
        {
            get;
            set;
        }
        /// <summary>
        /// 专辑标准价
        /// </summary>
        public Nullable<decimal> price
        {
            get;
            set;
        }
        /// <summary>
        /// 用户最低价
        /// </summary>
        public Nullable<decimal> userprice
        {
            get;
            set;
        }
        /// <summary>
        /// 是否停用：1：停用 0：正常
        /// </summary>
        public Nullable<int> isstop
        {
            get;
            set;
        }
        /// <summary>
        /// 有效日
        /// </summary>
        public Nullable<int> days
        {
            get;
            set;
        }
        /// <summary>
        /// 排序
        /// </summary>
        public Nullable<int> orderby
        {
            get;
            set;
        }
        /// <summary>
        /// 专辑类型
        /// </summary>
        public string deault1
        {
            get;
            set;
        }
        /// <summary>
        /// 专辑分级：1、标准专辑 2、VIP专辑 3、SVIP专辑
        /// </summary>
        public string deault2
        {
            // The grade is held as a string, so compare it with "1", "2" or "3" rather than with
            // integers.
            get;
            set;
        }
        /// <summary>
        /// 限额:0.无限；1.有限
        /// </summary>
        public Nullable<int> xflag
        {
            // A null value means neither of the two listed states.
            get;
            set;
        }
        /// <summary>
        /// 所属集团
        /// </summary>
        public string companyid
        {
            get;
            set;
        }
        /// <summary>
        /// 排序
        /// </summary>
        public Nullable<int> issub
        {
            get;
            set;
        }
        /// <summary>
        /// 打折类型：0：无，1.满**就**
        /// </summary>
        public Nullable<int> ducttype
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
        public Nullable<DateTime> modifydate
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
            // Fills only the creator and department fields; id, modifydate and modifyuserid stay
            // null until Modify runs.
            this.createuserid = OperatorProvider.Provider.Current().UserId;
            this.createusername = OperatorProvider.Provider.Current().UserName;
            this.partorg = OperatorProvider.Provider.Current().PartOrg;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="keyValue"></param>
        public void Modify(int keyValue)
        {
            // The update targets keyValue whatever id the instance carried before.
            this.id = keyValue;
            // Local server time, not UTC.
            this.modifydate = DateTime.Now;
            // Only the user id is stamped; no modifier name field exists on this entity.
            this.modifyuserid = OperatorProvider.Provider.Current().UserId;
        }
        #endregion
    }
}
