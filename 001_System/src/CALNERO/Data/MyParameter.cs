/*
 * Carries one command parameter for the data layer: its name, DbType, size, value and direction.
 * The three-argument constructor passes a size of 0, and every parameter is an input until
 * Direction is changed.
 */
using System.Data;

namespace CALNERO.Data
{
    /// <summary>
    /// 数据库参数
    /// </summary>
    public class MyParameter
    {
        /// <summary>
        /// Chains to the four-argument constructor with size 0. The tests use that size for string
        /// and int inputs.
        /// </summary>
        public MyParameter(string parameterName, DbType dbtype, object value)
            : this(parameterName, dbtype, 0, value)
        {
        }

        public MyParameter(string parameterName, DbType dbtype, int size, object value)
        {
            ParameterName = parameterName;
            Dbtype = dbtype;
            Size = size;
            Value = value;
        }

        /// <summary>
        /// 参数名(不带参数符号)
        /// </summary>
        public string ParameterName { get; set; }

        public DbType Dbtype { get; set; }

        /// <summary>
        /// The tests give 10 to decimal output parameters.
        /// </summary>
        public int Size { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// 参数方向，默认为输入参数
        /// </summary>
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }
}
