namespace CALNERO.Data
{
    /// <summary>
    /// 实体基类，EasyOrmSqlImple&lt;T&gt; 操作的实体都继承它
    /// </summary>
    public abstract class BaseEntity
    {
    }
}
