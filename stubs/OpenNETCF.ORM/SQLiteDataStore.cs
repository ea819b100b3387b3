// Stands in for OpenNETCF.ORM's SQLiteDataStore (the OpenNETCF ORM is served by no package registry): keeps the
// [Entity] classes of an assembly as tables of one SQLite file, reached through Mono's SQLite provider
// (DbProviderFactories "Mono.Data.Sqlite"). One table per entity class, one column per [Field] property, the
// [Field(IsPrimaryKey = true)] property an identity key set on insert; [Reference] arrays hold the rows of the
// referenced entity whose foreign-key field holds this key: filled on select (Autofill), written on update, deleted
// with the row (CascadeDelete). DateTime values are kept as DateTime.ToBinary(), bools as 0/1.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace OpenNETCF.ORM
{
    public class SQLiteDataStore
    {
        private class EntityInfo
        {
            public Type Type;
            public PropertyInfo Key;
            public List<PropertyInfo> Fields = new List<PropertyInfo>();
            public List<KeyValuePair<PropertyInfo, ReferenceAttribute>> References = new List<KeyValuePair<PropertyInfo, ReferenceAttribute>>();
        }

        private readonly DbProviderFactory _factory = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
        private readonly string _connectionString;
        private readonly Dictionary<Type, EntityInfo> _entities = new Dictionary<Type, EntityInfo>();
        private DbConnection _transactionConnection;
        private DbTransaction _transaction;

        public SQLiteDataStore(string fileName)
        {
            DbConnectionStringBuilder builder = _factory.CreateConnectionStringBuilder();
            builder["Data Source"] = fileName;
            _connectionString = builder.ConnectionString;
        }

        public void DiscoverTypes(Assembly containingAssembly)
        {
            foreach (Type type in containingAssembly.GetTypes().Where(t => t.GetCustomAttributes(typeof(EntityAttribute), false).Length > 0))
            {
                EntityInfo entity = new EntityInfo { Type = type };
                foreach (PropertyInfo property in type.GetProperties())
                {
                    FieldAttribute field = (FieldAttribute)Attribute.GetCustomAttribute(property, typeof(FieldAttribute));
                    ReferenceAttribute reference = (ReferenceAttribute)Attribute.GetCustomAttribute(property, typeof(ReferenceAttribute));
                    if (field != null && field.IsPrimaryKey)
                        entity.Key = property;
                    if (field != null)
                        entity.Fields.Add(property);
                    if (reference != null)
                        entity.References.Add(new KeyValuePair<PropertyInfo, ReferenceAttribute>(property, reference));
                }
                _entities[type] = entity;
            }
        }

        // Creates the tables that the store lacks.
        public void CreateOrUpdateStore()
        {
            foreach (EntityInfo entity in _entities.Values)
            {
                string columns = string.Join(", ", entity.Fields.Select(f => "[" + f.Name + "] " +
                    (f == entity.Key ? "INTEGER PRIMARY KEY AUTOINCREMENT" : ColumnType(f.PropertyType))));
                Execute("CREATE TABLE IF NOT EXISTS [" + entity.Type.Name + "] (" + columns + ")");
            }
        }

        // Adds to the existing tables the columns of fields that the entity classes have gained since.
        public void EnsureCompatibility()
        {
            foreach (EntityInfo entity in _entities.Values)
            {
                List<string> existing = Query("PRAGMA table_info([" + entity.Type.Name + "])").Select(row => (string)row[1]).ToList();
                foreach (PropertyInfo field in entity.Fields.Where(f => !existing.Contains(f.Name, StringComparer.OrdinalIgnoreCase)))
                    Execute("ALTER TABLE [" + entity.Type.Name + "] ADD COLUMN [" + field.Name + "] " + ColumnType(field.PropertyType));
            }
        }

        public void BeginTransaction()
        {
            _transactionConnection = Open();
            _transaction = _transactionConnection.BeginTransaction();
        }

        public void Commit()
        {
            _transaction.Commit();
            CloseTransaction();
        }

        public void Rollback()
        {
            _transaction.Rollback();
            CloseTransaction();
        }

        public void Insert(object item, bool insertReferences)
        {
            EntityInfo entity = _entities[item.GetType()];
            List<PropertyInfo> fields = entity.Fields.Where(f => f != entity.Key).ToList();
            string sql = "INSERT INTO [" + entity.Type.Name + "] (" + string.Join(", ", fields.Select(f => "[" + f.Name + "]")) +
                ") VALUES (" + string.Join(", ", fields.Select((f, i) => "@p" + i)) + ")";
            entity.Key.SetValue(item, Run(command =>
            {
                Prepare(command, sql, fields.Select(f => ToDb(f.GetValue(item, null))).ToArray());
                command.ExecuteNonQuery();
                command.Parameters.Clear();
                command.CommandText = "SELECT last_insert_rowid()";
                return Convert.ToInt32(command.ExecuteScalar());
            }), null);

            if (insertReferences)
            {
                foreach (KeyValuePair<PropertyInfo, ReferenceAttribute> reference in entity.References)
                {
                    foreach (object child in (Array)reference.Key.GetValue(item, null) ?? new object[0])
                    {
                        child.GetType().GetProperty(reference.Value.ReferenceField).SetValue(child, entity.Key.GetValue(item, null), null);
                        Insert(child, true);
                    }
                }
            }
        }

        public void BulkInsert(object[] items, bool insertReferences)
        {
            foreach (object item in items)
                Insert(item, insertReferences);
        }

        // Writes the row and, through the references, the rows of the referenced entities.
        public void Update(object item)
        {
            EntityInfo entity = _entities[item.GetType()];
            List<PropertyInfo> fields = entity.Fields.Where(f => f != entity.Key).ToList();
            Execute("UPDATE [" + entity.Type.Name + "] SET " + string.Join(", ", fields.Select((f, i) => "[" + f.Name + "] = @p" + i)) +
                " WHERE [" + entity.Key.Name + "] = @p" + fields.Count,
                fields.Select(f => ToDb(f.GetValue(item, null))).Concat(new[] { entity.Key.GetValue(item, null) }).ToArray());

            foreach (KeyValuePair<PropertyInfo, ReferenceAttribute> reference in entity.References)
            {
                foreach (object child in (Array)reference.Key.GetValue(item, null) ?? new object[0])
                    Update(child);
            }
        }

        public void Delete(object item)
        {
            EntityInfo entity = _entities[item.GetType()];
            Delete(entity, entity.Key.GetValue(item, null));
        }

        public T[] Select<T>(bool fillReferences)
        {
            return Select(_entities[typeof(T)], null, null, fillReferences).Cast<T>().ToArray();
        }

        public T Select<T>(object primaryKey)
        {
            EntityInfo entity = _entities[typeof(T)];
            return Select(entity, entity.Key.Name, primaryKey, true).Cast<T>().FirstOrDefault();
        }

        private List<object> Select(EntityInfo entity, string whereField, object whereValue, bool fillReferences)
        {
            List<object> items = new List<object>();
            foreach (object[] row in Query("SELECT " + string.Join(", ", entity.Fields.Select(f => "[" + f.Name + "]")) +
                " FROM [" + entity.Type.Name + "]" + (whereField == null ? "" : " WHERE [" + whereField + "] = @p0") +
                " ORDER BY [" + entity.Key.Name + "]", whereField == null ? new object[0] : new[] { whereValue }))
            {
                object item = Activator.CreateInstance(entity.Type);
                for (int i = 0; i < entity.Fields.Count; i++)
                {
                    if (row[i] != DBNull.Value)
                        entity.Fields[i].SetValue(item, FromDb(row[i], entity.Fields[i].PropertyType), null);
                }
                items.Add(item);
            }

            if (fillReferences)
            {
                foreach (object item in items)
                {
                    foreach (KeyValuePair<PropertyInfo, ReferenceAttribute> reference in entity.References.Where(r => r.Value.Autofill))
                    {
                        List<object> children = Select(_entities[reference.Value.ReferenceEntityType], reference.Value.ReferenceField,
                            entity.Key.GetValue(item, null), true);
                        Array array = Array.CreateInstance(reference.Value.ReferenceEntityType, children.Count);
                        for (int i = 0; i < children.Count; i++)
                            array.SetValue(children[i], i);
                        reference.Key.SetValue(item, array, null);
                    }
                }
            }
            return items;
        }

        private void Delete(EntityInfo entity, object key)
        {
            foreach (KeyValuePair<PropertyInfo, ReferenceAttribute> reference in entity.References.Where(r => r.Value.CascadeDelete))
            {
                EntityInfo child = _entities[reference.Value.ReferenceEntityType];
                foreach (object[] row in Query("SELECT [" + child.Key.Name + "] FROM [" + child.Type.Name + "] WHERE [" +
                    reference.Value.ReferenceField + "] = @p0", key))
                    Delete(child, row[0]);
            }
            Execute("DELETE FROM [" + entity.Type.Name + "] WHERE [" + entity.Key.Name + "] = @p0", key);
        }

        private static string ColumnType(Type type)
        {
            if (type == typeof(string))
                return "TEXT";
            if (type == typeof(double) || type == typeof(float))
                return "DOUBLE";
            return "INTEGER";
        }

        private static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToBinary();
            if (value is bool)
                return (bool)value ? 1 : 0;
            return value;
        }

        private static object FromDb(object value, Type type)
        {
            if (type == typeof(DateTime))
                return DateTime.FromBinary(Convert.ToInt64(value));
            if (type == typeof(bool))
                return Convert.ToInt64(value) != 0;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private DbConnection Open()
        {
            DbConnection connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            connection.Open();
            return connection;
        }

        private void CloseTransaction()
        {
            _transactionConnection.Dispose();
            _transactionConnection = null;
            _transaction = null;
        }

        private void Execute(string sql, params object[] values)
        {
            Run(command => { Prepare(command, sql, values); command.ExecuteNonQuery(); return 0; });
        }

        private List<object[]> Query(string sql, params object[] values)
        {
            return Run(command =>
            {
                Prepare(command, sql, values);
                List<object[]> rows = new List<object[]>();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            });
        }

        private static void Prepare(DbCommand command, string sql, object[] values)
        {
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
        }

        // Runs the work on the open transaction, or else on a connection of its own; provider errors become SQLiteException.
        private T Run<T>(Func<DbCommand, T> work)
        {
            try
            {
                if (_transaction != null)
                {
                    using (DbCommand command = _transactionConnection.CreateCommand())
                    {
                        command.Transaction = _transaction;
                        return work(command);
                    }
                }
                using (DbConnection connection = Open())
                using (DbCommand command = connection.CreateCommand())
                {
                    return work(command);
                }
            }
            catch (DbException ex)
            {
                throw new SQLiteException(ex.Message, ex);
            }
        }
    }
}
