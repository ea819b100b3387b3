using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using OpenNETCF.ORM;
using Xunit;
using ZALRINIA.DAL.Database;

namespace DVBWin.Tests.DAL
{
    // DatabaseConnection.Instance keeps the battery database in the Personal folder, which Mono reads once when the
    // process starts. While one of these lives, Instance is a connection built as its constructor builds it, on a new
    // Battery.db in a temp folder; Dispose puts the previous one back and deletes the folder. Test classes that use
    // DatabaseConnection.Instance join the collection below so that they don't run at the same time.
    public sealed class TempBatteryDatabase : IDisposable
    {
        public const string Collection = "Battery database (DatabaseConnection.Instance)";

        private static readonly FieldInfo instanceField = typeof(DatabaseConnection).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object previous = instanceField.GetValue(null);
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dvbwin-battery-" + Guid.NewGuid().ToString("N"));

        public TempBatteryDatabase()
        {
            Directory.CreateDirectory(folder);
            var store = new SQLiteDataStore(FileName);
            store.DiscoverTypes(typeof(DatabaseConnection).Assembly);
            store.CreateOrUpdateStore();
            store.EnsureCompatibility();
            var connection = (DatabaseConnection)FormatterServices.GetUninitializedObject(typeof(DatabaseConnection));
            typeof(DatabaseConnection).GetField("_dataStore", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(connection, store);
            instanceField.SetValue(null, connection);
        }

        public string FileName
        {
            get { return Path.Combine(folder, "Battery.db"); }
        }

        // The number of rows of a table that match the condition, read straight from the file.
        public long Count(string table, string condition = "1 = 1")
        {
            return Convert.ToInt64(Run("select count(*) from [" + table + "] where " + condition));
        }

        // Runs a statement straight on the file.
        public object Run(string sql)
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + FileName;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
        }

        public void Dispose()
        {
            instanceField.SetValue(null, previous);
            Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition(TempBatteryDatabase.Collection)]
    public class TempBatteryDatabaseCollection
    {
    }
}
