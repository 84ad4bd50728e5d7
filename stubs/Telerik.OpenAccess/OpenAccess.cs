// Stand-in for Telerik Data Access (OpenAccess), which no package registry serves: only the types and members
// that ReportingDataAccessPackages uses. A context reads and writes the mapped tables with plain SQL through the
// ADO.NET provider of its connection string.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.RT;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess {
    public class BackendConfiguration {
        public string Backend { get; set; }
        public string ProviderName { get; set; }
    }

    public interface IObjectId {
    }

    public class ObjectKey {
        public ObjectKey(string typeName, object id) {
            TypeName = typeName;
            Id = id;
        }

        public string TypeName { get; private set; }
        public object Id { get; private set; }
    }

    public interface IUnitOfWork {
        void Delete(object item);
        void SaveChanges();
        void ClearChanges();
        void Add(object item);
        IQueryable<T> GetAll<T>();
        T GetObjectByKey<T>(ObjectKey key);
    }

    /// <summary>
    /// This stub does not implement IDisposable, unlike Telerik Data Access, whose contexts are
    /// disposable.
    /// </summary>
    public class OpenAccessContext {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;
        private readonly MetadataSource metadataSource;
        // the objects read, by type and key, and the field values each had when read or last saved
        private readonly Dictionary<Tuple<Type, object>, object> objects = new Dictionary<Tuple<Type, object>, object>();
        private readonly Dictionary<object, object[]> readValues = new Dictionary<object, object[]>();
        private readonly List<object> added = new List<object>();
        private readonly List<object> deleted = new List<object>();

        public OpenAccessContext(string connection, BackendConfiguration backend, MetadataSource metadataSource) {
            var setting = ConfigurationManager.ConnectionStrings[connection];
            connectionString = setting == null ? connection : setting.ConnectionString;
            factory = DbProviderFactories.GetFactory(setting == null || string.IsNullOrEmpty(setting.ProviderName) ? backend.ProviderName : setting.ProviderName);
            this.metadataSource = metadataSource;
        }

        /// <summary>
        /// This stub reads every row of the table at once, unlike Telerik Data Access, whose GetAll
        /// returns a deferred query translated to SQL.
        /// </summary>
        public IQueryable<T> GetAll<T>() {
            return Read<T>(null).AsQueryable();
        }

        public T GetObjectByKey<T>(ObjectKey key) {
            var found = Read<T>(key.Id);
            if (found.Count == 0)
                throw new KeyNotFoundException("No object has the key " + key.TypeName + " " + key.Id + ".");
            return found[0];
        }

        public void Add(object item) {
            added.Add(item);
        }

        public void Delete(object item) {
            deleted.Add(item);
        }

        public void SaveChanges() {
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction()) {
                foreach (var item in deleted) {
                    var fields = PersistentClassesRegistry.FieldsOf(item.GetType());
                    Execute(transaction, "DELETE FROM " + TableOf(item) + " WHERE " + KeyWhere(fields, 0), KeyOf(item, fields));
                }
                foreach (var item in added) {
                    var fields = PersistentClassesRegistry.FieldsOf(item.GetType());
                    Execute(transaction, "INSERT INTO " + TableOf(item) + " (" + string.Join(", ", fields.Select(f => f.Column)) + ") VALUES ("
                        + string.Join(", ", fields.Select((f, i) => "@p" + i)) + ")", ValuesOf(item));
                }
                foreach (var item in readValues.Keys.Except(deleted).Where(IsChanged)) {
                    var fields = PersistentClassesRegistry.FieldsOf(item.GetType());
                    Execute(transaction, "UPDATE " + TableOf(item) + " SET " + string.Join(", ", fields.Select((f, i) => f.Column + " = @p" + i))
                        + " WHERE " + KeyWhere(fields, fields.Length), ValuesOf(item).Concat(new[] { KeyOf(item, fields) }).ToArray());
                }
                transaction.Commit();
            }
            foreach (var item in deleted) {
                objects.Remove(IdentityOf(item));
                readValues.Remove(item);
            }
            foreach (var item in added)
                objects[IdentityOf(item)] = item;
            foreach (var item in readValues.Keys.Concat(added).ToList())
                readValues[item] = ValuesOf(item);
            added.Clear();
            deleted.Clear();
        }

        public void ClearChanges() {
            added.Clear();
            deleted.Clear();
            foreach (var read in readValues) {
                var fields = PersistentClassesRegistry.FieldsOf(read.Key.GetType());
                for (int i = 0; i < fields.Length; i++)
                    fields[i].Field.SetValue(read.Key, read.Value[i]);
            }
        }

        // the rows of T's table, or the row with the given key; an object already read stands for its row
        private List<T> Read<T>(object key) {
            var fields = PersistentClassesRegistry.FieldsOf(typeof(T));
            var items = new List<T>();
            using (var connection = Open())
            using (var command = Command(connection, null, "SELECT " + string.Join(", ", fields.Select(f => f.Column)) + " FROM "
                + metadataSource.Tables[typeof(T).FullName] + (key == null ? "" : " WHERE " + KeyWhere(fields, 0)), key == null ? new object[0] : new[] { key }))
            using (var reader = command.ExecuteReader()) {
                var keyIndex = Array.FindIndex(fields, f => f.IsKey);
                while (reader.Read()) {
                    var values = fields.Select((f, i) => reader.IsDBNull(i) ? null : Convert.ChangeType(reader.GetValue(i), f.Field.FieldType)).ToArray();
                    var identity = Tuple.Create(typeof(T), values[keyIndex]);
                    object item;
                    if (!objects.TryGetValue(identity, out item)) {
                        item = PersistentClassesRegistry.Create(typeof(T));
                        for (int i = 0; i < fields.Length; i++)
                            fields[i].Field.SetValue(item, values[i]);
                        objects[identity] = item;
                        readValues[item] = values;
                    }
                    items.Add((T)item);
                }
            }
            return items;
        }

        private DbConnection Open() {
            var connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        private static DbCommand Command(DbConnection connection, DbTransaction transaction, string sql, object[] parameters) {
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i++) {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = parameters[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private static void Execute(DbTransaction transaction, string sql, params object[] parameters) {
            using (var command = Command(transaction.Connection, transaction, sql, parameters))
                command.ExecuteNonQuery();
        }

        private string TableOf(object item) {
            return metadataSource.Tables[item.GetType().FullName];
        }

        private static string KeyWhere(PersistentClassesRegistry.RegistryFieldInfo[] fields, int parameter) {
            return fields.First(f => f.IsKey).Column + " = @p" + parameter;
        }

        // the key as read, for an object read; else as it is now
        private object KeyOf(object item, PersistentClassesRegistry.RegistryFieldInfo[] fields) {
            object[] values;
            var index = Array.FindIndex(fields, f => f.IsKey);
            return readValues.TryGetValue(item, out values) ? values[index] : fields[index].Field.GetValue(item);
        }

        private Tuple<Type, object> IdentityOf(object item) {
            return Tuple.Create(item.GetType(), KeyOf(item, PersistentClassesRegistry.FieldsOf(item.GetType())));
        }

        private static object[] ValuesOf(object item) {
            return PersistentClassesRegistry.FieldsOf(item.GetType()).Select(f => f.Field.GetValue(item)).ToArray();
        }

        private bool IsChanged(object item) {
            return !ValuesOf(item).SequenceEqual(readValues[item]);
        }
    }
}

namespace Telerik.OpenAccess.Metadata {
    public abstract class MetadataSource {
        // the table of each persistent class, by the class's full name
        internal readonly Dictionary<string, string> Tables = new Dictionary<string, string>();
    }

    public class XmlMetadataSource : MetadataSource {
        // reads <class name="..." table="..."/> elements from an XML resource of the calling assembly
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MetadataSource FromAssemblyResource(string name) {
            var source = new XmlMetadataSource();
            using (var stream = Assembly.GetCallingAssembly().GetManifestResourceStream(name))
                foreach (var mapping in XDocument.Load(stream).Descendants("class"))
                    source.Tables[(string)mapping.Attribute("name")] = (string)mapping.Attribute("table");
            return source;
        }
    }
}

namespace Telerik.OpenAccess.RT {
    public static class PersistentClassesRegistry {
        private static readonly ConcurrentDictionary<Type, Tuple<RegistryFieldInfo[], Func<PersistenceCapable>>> types =
            new ConcurrentDictionary<Type, Tuple<RegistryFieldInfo[], Func<PersistenceCapable>>>();

        public class RegistryFieldInfo {
            public RegistryFieldInfo(FieldInfo field, bool isKey, bool loadedByDefault, bool isVersion, string column) {
                Field = field;
                IsKey = isKey;
                Column = column;
            }

            public FieldInfo Field { get; private set; }
            public bool IsKey { get; private set; }
            public string Column { get; private set; }
        }

        public static void RegisterType(Type type, Type identityType, RegistryFieldInfo[] fields, Type baseType, Func<PersistenceCapable> create) {
            types[type] = Tuple.Create(fields, create);
        }

        // each persistent class registers itself with RegisterType
        public static void RegisterAssembly(Type[] persistentTypes) {
        }

        internal static RegistryFieldInfo[] FieldsOf(Type type) {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return types[type].Item1;
        }

        internal static object Create(Type type) {
            return types[type].Item2();
        }
    }
}

namespace Telerik.OpenAccess.RT.OID {
    public class ShortIdentity : IObjectId {
        private readonly short key;

        public ShortIdentity(Type type, short key) {
            this.key = key;
        }

        public ShortIdentity(Type type, string key) : this(type, short.Parse(key)) {
        }

        public short getKey() {
            return key;
        }
    }
}

namespace Telerik.OpenAccess.SPI {
    public interface IPersistenceManager {
    }
}

namespace Telerik.OpenAccess.SPI.dataobjects {
    public interface PersistenceCapable {
    }

    // what an enhanced persistent class calls; the context of this stand-in reads and writes the fields itself
    public interface StateManager {
        bool IsPersistent(PersistenceCapable pc);
        bool IsTransactional(PersistenceCapable pc);
        bool IsNew(PersistenceCapable pc);
        bool IsDirty(PersistenceCapable pc, string fieldName);
        bool IsDeleted(PersistenceCapable pc);
        void MakeDirty(PersistenceCapable pc, string fieldName);
        IPersistenceManager GetPersistenceManager(PersistenceCapable pc);
        IObjectId GetObjectId(PersistenceCapable pc);
        bool IsLoaded(PersistenceCapable pc, int field);
        T GetField<T>(PersistenceCapable pc, int field, T value);
        string GetStringField(PersistenceCapable pc, int field, string value);
        void SetField<T>(PersistenceCapable pc, int field, T oldValue, T newValue);
        void SetStringField(PersistenceCapable pc, int field, string oldValue, string newValue);
        T ReplacingField<T>(PersistenceCapable pc, int field);
        string ReplacingStringField(PersistenceCapable pc, int field);
        void ProvidedField<T>(PersistenceCapable pc, int field, T value);
        void ProvidedStringField(PersistenceCapable pc, int field, string value);
        StateManager ReplacingStateManager(PersistenceCapable pc, StateManager stateManager);
        short ReplacingFlags(PersistenceCapable pc);
        void PreSerialize(PersistenceCapable pc);
    }
}
