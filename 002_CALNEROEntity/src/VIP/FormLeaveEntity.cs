using System;
using EC.Code;
namespace CALNERO.Entity.Vip
{
    /// <summary>
    /// 描 述：Demo_FormLeave
    /// </summary>
    [TableName("Demo_FormLeave")]
    [ViewName("v_Demo_FormLeave")]
    public class FormLeaveEntity
    { 
        #region 公共字段

        #endregion

        #region 实体成员
        /// <summary>
        /// 主键
        /// </summary>
        [TableKey("key")]
        public string Id
        {
            // String key that nothing in this class generates, so the caller must set Id before
            // saving.
            get;
            set;
        }
        /// <summary>
        /// 请假类型
        /// </summary>
        public int Type
        {
            get;
            set;
        }
        /// <summary>
        /// 天数
        /// </summary>
        public int Num
        {
            // Num is stored on its own and is never derived from BeginDate and EndDate here.
            get;
            set;
        }
        /// <summary>
        /// 请假原因
        /// </summary>
        public string Reason
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginDate
        {
            // Non-nullable, so an unset date holds DateTime.MinValue.
            get;
            set;
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate
        {
            get;
            set;
        }
        /// <summary>
        /// 附件
        /// </summary>
        public string FileId
        {
            get;
            set;
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate
        {
            get;
            set;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserId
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
            // Create stamps local time and the operator id; Modify changes nothing, so edits keep
            // the original creator and date.
            this.CreateDate = DateTime.Now;
            this.CreateUserId = OperatorProvider.Provider.Current().UserId;
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void Modify()
        {
        }
        #endregion
    }
}
