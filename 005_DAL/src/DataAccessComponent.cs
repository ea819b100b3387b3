/*
 * Wraps ADO.NET for the DAL's data-access classes, using the provider and connection string
 * configured under CYTARIOConnectionString. Each Execute and Save method opens its own connection
 * through CreateDbConnection, runs one command or adapter operation, and disposes the connection
 * before returning. The first connection created in the process triggers a one-time check that
 * installs the embedded schema into an empty database. Commands and parameters come from the
 * provider factory, so they always match the connection type.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.IO;

namespace ZALRINIA.DAL
{
    abstract class DataAccessComponent
    {
        /// <summary>
        /// Built per instance from the configured provider name, so every derived object resolves
        /// the factory again when it is constructed.
        /// </summary>
        DbProviderFactory factory = DbProviderFactories.GetFactory(DataProviderInvariantName);
        /// <summary>
        /// Static, so the schema check runs once per process. It is set only after the check
        /// finishes, so an exception during the check leaves it false and the next connection tries
        /// again.
        /// </summary>
        static bool schemaChecked;

        // |DataDirectory| of the connection string: the user's application data folder, unless the host has set it.
        static DataAccessComponent()
        {
            if (AppDomain.CurrentDomain.GetData("DataDirectory") == null)
            {
                AppDomain.CurrentDomain.SetData("DataDirectory", Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create)).FullName);
            }
        }

        protected IDbConnection CreateDbConnection(string connectionString)
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            if (!schemaChecked)
            {
                // The check opens and then closes the connection, so callers still receive it
                // closed and must open it themselves.
                CreateSchemaIfNew(connection);
            }
            return connection;
        }

        // A new database file has no tables yet: it gets the schema shipped with the DAL (CYTARIO.sql).
        private static void CreateSchemaIfNew(DbConnection connection)
        {
            connection.Open();
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = "select count(*) from sqlite_master;";
                // Any table, index or other object in sqlite_master means the database is not new,
                // so the script is skipped and existing data is never overwritten.
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    using (StreamReader reader = new StreamReader(typeof(DataAccessComponent).Assembly.GetManifestResourceStream("ZALRINIA.DAL.CYTARIO.sql")))
                    {
                        command.CommandText = reader.ReadToEnd();
                    }
                    // The whole embedded script runs as a single command text.
                    command.ExecuteNonQuery();
                }
            }
            connection.Close();
            schemaChecked = true;
        }

        protected IDbCommand CreateDbCommand(IDbConnection connection, string name, IDataParameter[] parameters)
        {
            // A null name yields a null command. SaveDataSet relies on this to leave an adapter
            // command unset when no text is supplied.
            if (name != null)
            {
                IDbCommand command = factory.CreateCommand();
                command.Connection = connection;
                command.CommandText = name;
                command.CommandType = CommandType.Text;

                if (parameters != null)
                {
                    foreach (object parameter in parameters)
                    {
                        command.Parameters.Add(parameter);
                    }
                }
                return command;
            }
            return null;
        }

        protected IDataParameter CreateDataParameter(
            string name, DbType type, int size, string sourceColumn, object value, ParameterDirection direction)
        {
            DbParameter parameter = factory.CreateParameter();

            (parameter as IDbDataParameter).Size = size;

            parameter.DbType = type;
            parameter.Value = value;
            // Parameters are referenced in command text with an @ prefix, so callers pass the bare
            // name.
            parameter.ParameterName = "@" + name;
            parameter.Direction = direction;
            // SourceColumn lets a data adapter copy each row's column value into the parameter
            // during SaveDataSet.
            parameter.SourceColumn = sourceColumn;
            return parameter;
        }

        protected IDataParameter CreateDataParameter(string name, object value, DbType type, int size)
        {
            return CreateDataParameter(name, type, size, null, value, ParameterDirection.Input);
        }

        protected IDataParameter CreateDataParameter(string sourceColumn, DbType type, int size, ParameterDirection direction)
        {
            // Lower-cases only the first letter, so "Id" becomes the parameter "@id" bound to
            // column "Id". An empty sourceColumn makes Substring throw.
            string parameterName = sourceColumn.Substring(0, 1).ToLower() + sourceColumn.Substring(1, sourceColumn.Length - 1);
            return CreateDataParameter(parameterName, type, size, sourceColumn, null, direction);
        }

        private void AddTableMappings(IDataAdapter adapter, string[] mappings)
        {
            if (adapter == null)
            {
                throw new ApplicationException("null Adapter");
            }

            if (mappings != null)
            {
                for (int i = 0; i < mappings.Length; i++)
                {
                    // Result sets fill default tables named Table, Table1, Table2 and so on. With
                    // mappings {"A","B"}, Table goes to A and Table1 to B.
                    adapter.TableMappings.Add("Table" + (i == 0 ? "" : i.ToString()), mappings[i]);
                }
            }
        }

        protected static string ConnectionString
        {
            get
            {
                // Read from configuration on every access. A missing entry makes the indexer
                // return null and this line throw.
                return ConfigurationManager.ConnectionStrings["CYTARIOConnectionString"].ConnectionString;
            }
        }

        protected static string DataProviderInvariantName
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["CYTARIOConnectionString"].ProviderName;
            }
        }

        protected object ExecuteInsertAutoNumber(string name, IDataParameter[] parameters)
        {
            using (IDbConnection connection = CreateDbConnection(ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(connection, name, parameters))
                {
                    connection.Open();
                    command.ExecuteNonQuery();

                    // last_insert_rowid is per connection, so it must run on this same open
                    // connection right after the insert.
                    command.CommandText = "SELECT last_insert_rowid();";
                    // Cleared so the insert's parameters are not sent with the parameterless
                    // query.
                    command.Parameters.Clear();

                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
        }

        protected object ExecuteScalar(string name, IDataParameter[] parameters)
        {
            using (IDbConnection connection = CreateDbConnection(ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(connection, name, parameters))
                {
                    connection.Open();
                    return command.ExecuteScalar();
                }
            }
        }

        protected int ExecuteNonQuery(string name, IDataParameter[] parameters)
        {
            using (IDbConnection connection = CreateDbConnection(ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(connection, name, parameters))
                {
                    connection.Open();
                    return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Fills the caller's DataSet and returns the same object, so existing tables are merged
        /// into, not replaced.
        /// </summary>
        protected DataSet ExecuteDataSet(DataSet target, string[] tableMappings, string name, IDataParameter[] parameters)
        {
            using (IDbConnection connection = CreateDbConnection(ConnectionString))
            {
                using (DbDataAdapter adapter = CreateDbDataAdapter())
                {
                    using (IDbCommand command = CreateDbCommand(connection, name, parameters))
                    {
                        // Mappings must be in place before Fill, or rows land in the default Table
                        // names.
                        AddTableMappings(adapter, tableMappings);
                        ((IDbDataAdapter)adapter).SelectCommand = command;
                        connection.Open();
                        adapter.Fill(target);
                        return target;
                    }
                }
            }
        }

        protected int SaveDataSet(DataSet target, string[] mappings,
            string createText, IDataParameter[] createParameters,
            string readText, IDataParameter[] readParameters,
            string updateText, IDataParameter[] updateParameters,
            string deleteText, IDataParameter[] deleteParameters)
        {
            // Returns 0 without touching the database when nothing has been added, modified or
            // deleted.
            if (!target.HasChanges())
                return 0;
            using (IDbConnection connection = CreateDbConnection(ConnectionString))
            {
                using (DbDataAdapter adapter = CreateDbDataAdapter())
                {
                    ((IDbDataAdapter)adapter).SelectCommand = CreateDbCommand(connection, readText, readParameters);
                    ((IDbDataAdapter)adapter).InsertCommand = CreateDbCommand(connection, createText, createParameters);
                    ((IDbDataAdapter)adapter).UpdateCommand = CreateDbCommand(connection, updateText, updateParameters);
                    ((IDbDataAdapter)adapter).DeleteCommand = CreateDbCommand(connection, deleteText, deleteParameters);

                    AddTableMappings(adapter, mappings);
                    // Returns the number of rows affected. A row needing a command that was left
                    // null, for example a deletion with no deleteText, makes Update throw.
                    return adapter.Update(target);
                }
            }
        }

        private DbDataAdapter CreateDbDataAdapter()
        {
            // Uses the same factory as the connection and commands, so the adapter accepts them.
            return factory.CreateDataAdapter();
        }
    }
}
