// Stand-in for the Enterprise Library data block (Microsoft.Practices.EnterpriseLibrary.Data),
// which NuGet does not serve here. It holds only the members this project calls and hands the
// work on to ADO.NET: the provider comes from DbProviderFactories by the providerName of the
// connection string named "ConnectionString".
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// The default database: the connection string named "ConnectionString".
        /// </summary>
        public static Database CreateDatabase()
        {
            // The connection string name is fixed here. The library's parameterless CreateDatabase
            // instead takes the default database named in its data configuration section.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionString"];
            return new Database(DbProviderFactories.GetFactory(settings.ProviderName), settings.ConnectionString);
        }
    }

    /// <summary>
    /// Concrete and built straight from a provider factory here. The library's Database is abstract
    /// and is used through subclasses such as GenericDatabase.
    /// </summary>
    public class Database
    {
        private readonly DbProviderFactory factory;
        private readonly string connectionString;

        public Database(DbProviderFactory factory, string connectionString)
        {
            this.factory = factory;
            this.connectionString = connectionString;
        }

        public DbConnection CreateConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, value ?? DBNull.Value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, DBNull.Value);
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return command.Parameters[name].Value;
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, () => command.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, () => command.ExecuteNonQuery());
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, () => command.ExecuteScalar());
        }

        public object ExecuteScalar(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, () => command.ExecuteScalar());
        }

        /// <summary>
        /// The reader owns its connection: closing the reader closes it.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            command.Connection = CreateConnection();
            try
            {
                command.Connection.Open();
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Dispose();
                throw;
            }
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            return Run(command, () => Fill(command));
        }

        public DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            return Run(command, transaction, () => Fill(command));
        }

        private DataSet Fill(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        private DbCommand CreateCommand(CommandType commandType, string commandText)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        private void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Runs the command on a connection of its own, closed afterwards.
        /// </summary>
        private TResult Run<TResult>(DbCommand command, Func<TResult> execute)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return execute();
            }
        }

        /// <summary>
        /// Runs the command inside the transaction, on the transaction's connection.
        /// </summary>
        private static TResult Run<TResult>(DbCommand command, DbTransaction transaction, Func<TResult> execute)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
            return execute();
        }
    }
}
