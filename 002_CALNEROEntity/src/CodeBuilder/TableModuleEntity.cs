using EC.Code;

namespace CALNERO.Entity.CodeBuilder
{
    /// <summary>
    /// 描 述：CB_TableModule
    /// </summary>
    [TableName("cb_tablemodule")]
    [ViewName("v_cb_tablemodule")]
    public class TableModuleEntity
    { 
        #region 公共字段

        #endregion

        #region 实体成员
        /// <summary>
        /// 主键
        /// </summary>
        [TableKey("key")]
        public int id
        {
            // Integer key, so it is 0 until set; Modify assigns it from keyValue.
            get;
            set;
        }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string modulename
        {
            // The module fields are never filled by Create, so callers supply them.
            get;
            set;
        }
        /// <summary>
        /// 模块描述
        /// </summary>
        public string description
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
        #endregion
        #region 扩展操作
        /// <summary>
        /// 创建
        /// </summary>
        /// <returns></returns>
        public void Create()
        {
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="keyValue"></param>
        public void Modify(int keyValue)
        {
            // Modify only sets the key, so the update targets keyValue whatever id the instance
            // held; no audit fields exist here.
            this.id = keyValue;
        }
        #endregion
    }
}
