/*
 * Plain record for t_codebuilderdemo1 and its view v_t_codebuilderdemo1, with an id key and name,
 * type and remark columns. Unlike the audited entities, it does not derive from BaseEntity. Create
 * and Modify have empty bodies, so calling them changes nothing, and any key or other values must
 * be set by the caller.
 */
using CALNERO.Data;
using EC.Code;

namespace CALNERO.Entity.Demo
{
    /// <summary>
    /// 描 述：t_CodeBuilderDemo1
    /// </summary>
    [TableName("t_codebuilderdemo1")]
    [ViewName("v_t_codebuilderdemo1")]
    public class CodeBuilderDemoEntity
    { 
        #region 公共字段

        #endregion

        #region 实体成员
        /// <summary>
        /// id is the only property marked with TableKey.
        /// </summary>
        [TableKey("key")]
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string demoname
        {
            get;
            set;
        }
        /// <summary>
        /// 类型
        /// </summary>
        public string demotype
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
        public void Modify()
        {
        }
        #endregion
    }
}
