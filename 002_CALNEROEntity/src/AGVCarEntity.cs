/*
 * Holds one AGV vehicle record as a plain property bag derived from BaseEntity. Its TableName and
 * ViewName attributes name tabagvcar and v_tabagvcar, and id is the property marked with TableKey.
 */
using CALNERO.Data;

namespace CALNERO.Entity
{
    /// <summary>
    /// 描 述：AGV车辆
    /// </summary>
    [TableName("tabagvcar")]
    [ViewName("v_tabagvcar")]
    public class AGVCarEntity:BaseEntity
    {
        public AGVCarEntity() { }

        /// <summary>
        /// Sets only the key, so every other property keeps its default: null for the strings and 0
        /// for iState and isRun.
        /// </summary>
        public AGVCarEntity(int id)
        {
            this.id = id;
        }
        #region 公共字段

        #endregion

        #region 实体成员
        /// <summary>
        /// id is the only property carrying TableKey, so it is the one that identifies a row.
        /// </summary>
        [TableKey("key")]
        public int id
        {
            get;
            set;
        }
        #endregion

        public string aGVNo
        {
            get;
            set;
        }
        public string aGVSite
        {
            get;
            set;
        }
        public int iState
        {
            get;
            set;
        }
        /// <summary>
        /// 0停止 1前进 2：返航 3：自动 4校正
        /// </summary>
        public int isRun
        {
            get;
            set;
        }
        public string netAddress
        {
            get;
            set;
        }
        public string aGVAddress
        {
            get;
            set;
        }
    }
}
