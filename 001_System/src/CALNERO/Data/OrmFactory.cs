/*
 * Hands out an EasyOrmSqlImple<T> for an entity type, built with DBAccess.DBChar.
 */
using System.Data;

namespace CALNERO.Data
{
    /// <summary>
    /// 生成 ORM 实例
    /// </summary>
    public class OrmFactory
    {
        public static IEeasyOrm<T> CreateOrm<T>() where T : BaseEntity
        {
            return new EasyOrmSqlImple<T>(DBAccess.DBChar);
        }
    }
}
