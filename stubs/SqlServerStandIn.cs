// Stand-in for SQL Server, which does not run here: Entity Framework's System.Data.SqlClient
// provider is swapped for one that takes SQL Server's own T-SQL for each command (from Mono's
// SqlProviderServices) and runs it on a SQLite file, the one that the connection string's Data
// Source names. That file is filled from Northwind.sql when it is missing or empty. A site's
// Web.config switches it on as a module, a test by calling Register.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;

namespace Stubs
{
    public sealed class SqlServerStandIn : DbProviderFactory, IServiceProvider, IHttpModule
    {
        public static readonly SqlServerStandIn Instance = new SqlServerStandIn();

        private static readonly object Lock = new object();
        private static bool _registered;

        /// <summary>
        /// Puts the stand-in in the System.Data.SqlClient row of DbProviderFactories, and hands
        /// Entity Framework the schemas and provider manifest that Mono's build lacks.
        /// </summary>
        public static void Register()
        {
            lock (Lock)
            {
                if (_registered) return;
                AppDomain.CurrentDomain.ResourceResolve += (sender, args) =>
                    typeof(SqlServerStandIn).Assembly.GetManifestResourceInfo(args.Name) != null ? typeof(SqlServerStandIn).Assembly : null;
                // GetFactoryClasses gives a copy: the row is changed in the table that GetFactory reads.
                var table = (DataTable)typeof(DbProviderFactories).GetMethod("GetProviderTable", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                var row = table.Rows.Cast<DataRow>()
                    .First(r => (string)r["InvariantName"] == "System.Data.SqlClient");
                table.Columns["AssemblyQualifiedName"].ReadOnly = false;
                row["AssemblyQualifiedName"] = typeof(SqlServerStandIn).AssemblyQualifiedName;
                _registered = true;
            }
        }

        public void Init(HttpApplication context) { Register(); }

        public void Dispose() { }

        public override DbConnection CreateConnection()
        {
            // SqlClientFactory returns a SqlConnection. Here every connection is a
            // SqliteConnection, so the connection string is read by SQLite.
            return new SqliteConnection();
        }

        public override DbCommand CreateCommand() { return new SqliteCommand(); }

        public override DbParameter CreateParameter() { return new SqliteParameter(); }

        public object GetService(Type serviceType)
        {
            // SqlClientFactory answers DbProviderServices with SqlProviderServices. This returns
            // its own Services instead, and null for any other service type.
            return serviceType == typeof(DbProviderServices) ? Services.Instance : null;
        }

        private static readonly ConditionalWeakTable<SqliteConnection, object> Checked = new ConditionalWeakTable<SqliteConnection, object>();

        /// <summary>
        /// Before a connection's first command: an empty database gets the tables and rows of Northwind.sql.
        /// </summary>
        private static void CreateWhenEmpty(SqliteConnection connection)
        {
            lock (Lock)
            {
                object seen;
                if (Checked.TryGetValue(connection, out seen)) return;
                Checked.Add(connection, null);
                using (var count = new SqliteCommand("SELECT count(*) FROM sqlite_master", connection))
                {
                    if (Convert.ToInt32(count.ExecuteScalar()) > 0) return;
                }
                using (var stream = typeof(SqlServerStandIn).Assembly.GetManifestResourceStream("Northwind.sql"))
                using (var create = new SqliteCommand(new StreamReader(stream).ReadToEnd(), connection))
                {
                    create.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// SQL Server's manifest and T-SQL, from Mono's SqlProviderServices; commands that run on SQLite.
        /// </summary>
        private sealed class Services : DbProviderServices
        {
            public static readonly Services Instance = new Services();

            protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
            {
                return SqlProviderServices.SingletonInstance.GetProviderManifest(manifestToken);
            }

            protected override string GetDbProviderManifestToken(DbConnection connection)
            {
                // SqlProviderServices derives this token from the connected server's version. Here
                // it is always "2008", and the connection is never consulted.
                return "2008";
            }

            protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            {
                var sql = SqlProviderServices.SingletonInstance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
                var command = new SqliteCommand(Translate(sql.CommandText));
                foreach (DbParameter p in sql.Parameters)
                {
                    command.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) { Direction = p.Direction, IsNullable = p.IsNullable, Value = p.Value });
                }
                if (sql.CommandType == CommandType.StoredProcedure)
                    command.CommandText = "__Procedure " + Regex.Replace(sql.CommandText, @"^\[dbo\]\.|[\[\]]", "");
                return new Definition(command);
            }
        }

        /// <summary>
        /// What SQLite reads otherwise in SQL Server's T-SQL.
        /// </summary>
        private static string Translate(string sql)
        {
            sql = sql.Replace("[dbo].", "");
            sql = Regex.Replace(sql, @"\bN'", "'");
            sql = Regex.Replace(sql, @"^(\s*)insert \[", "$1insert into [", RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"^(\s*)delete \[", "$1delete from [", RegexOptions.Multiline);
            sql = sql.Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
            var top = Regex.Match(sql, @"^SELECT TOP \((\d+)\) ");
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return sql;
        }

        private sealed class Definition : DbCommandDefinition
        {
            private readonly SqliteCommand _prototype;

            public Definition(SqliteCommand prototype) { _prototype = prototype; }

            public override DbCommand CreateCommand() { return new Command((SqliteCommand)_prototype.Clone()); }
        }

        /// <summary>
        /// Runs a SqliteCommand; a stored procedure's body comes from the database's __Procedures,
        /// and the values read come back in the model's types.
        /// </summary>
        private sealed class Command : DbCommand
        {
            private readonly SqliteCommand _inner;

            public Command(SqliteCommand inner) { _inner = inner; }

            public override string CommandText { get { return _inner.CommandText; } set { _inner.CommandText = value; } }
            public override int CommandTimeout { get { return _inner.CommandTimeout; } set { _inner.CommandTimeout = value; } }
            public override CommandType CommandType { get { return _inner.CommandType; } set { _inner.CommandType = value; } }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get { return _inner.UpdatedRowSource; } set { _inner.UpdatedRowSource = value; } }
            protected override DbConnection DbConnection { get { return _inner.Connection; } set { _inner.Connection = (SqliteConnection)value; } }
            protected override DbParameterCollection DbParameterCollection { get { return _inner.Parameters; } }
            protected override DbTransaction DbTransaction { get { return _inner.Transaction; } set { _inner.Transaction = (SqliteTransaction)value; } }
            public override void Cancel() { _inner.Cancel(); }
            /// <summary>
            /// SqlCommand.Prepare prepares the command on the server, but this Prepare does
            /// nothing.
            /// </summary>
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() { return _inner.CreateParameter(); }

            /// <summary>
            /// Entity Framework sets the values by the parameters' plain names; SQLite binds them with their '@'.
            /// </summary>
            private SqliteCommand Resolved()
            {
                CreateWhenEmpty(_inner.Connection);
                foreach (SqliteParameter p in _inner.Parameters)
                    if (!p.ParameterName.StartsWith("@")) p.ParameterName = "@" + p.ParameterName;
                if (!_inner.CommandText.StartsWith("__Procedure ")) return _inner;
                using (var body = new SqliteCommand("SELECT Body FROM __Procedures WHERE Name = @name", _inner.Connection))
                {
                    body.Parameters.AddWithValue("@name", _inner.CommandText.Substring("__Procedure ".Length));
                    var resolved = (SqliteCommand)_inner.Clone();
                    resolved.CommandType = CommandType.Text;
                    resolved.CommandText = Translate((string)body.ExecuteScalar());
                    return resolved;
                }
            }

            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new Reader(Resolved().ExecuteReader(behavior)); }
            public override int ExecuteNonQuery() { return Resolved().ExecuteNonQuery(); }
            public override object ExecuteScalar() { return Reader.Value(Resolved().ExecuteScalar()); }
        }

        /// <summary>
        /// SQLite gives Int64 for computed integer columns (sums, counts); the model has no Int64, so they come back as Int32.
        /// </summary>
        private sealed class Reader : DbDataReader
        {
            private readonly DbDataReader _inner;

            public Reader(DbDataReader inner) { _inner = inner; }

            /// <summary>
            /// SqlDataReader returns each value in its column's own type. Here every Int64 value
            /// comes back as Int32, and GetFieldType reports int for Int64 columns, while GetInt64
            /// still returns long. A value outside Int32's range makes Convert.ToInt32 throw
            /// OverflowException.
            /// </summary>
            public static object Value(object value) { return value is long ? (object)Convert.ToInt32(value) : value; }

            public override object GetValue(int ordinal) { return Value(_inner.GetValue(ordinal)); }
            public override int GetValues(object[] values)
            {
                var count = _inner.GetValues(values);
                for (var i = 0; i < count; i++) values[i] = Value(values[i]);
                return count;
            }
            public override Type GetFieldType(int ordinal) { var type = _inner.GetFieldType(ordinal); return type == typeof(long) ? typeof(int) : type; }
            public override object this[int ordinal] { get { return GetValue(ordinal); } }
            public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
            public override int Depth { get { return _inner.Depth; } }
            public override int FieldCount { get { return _inner.FieldCount; } }
            public override bool HasRows { get { return _inner.HasRows; } }
            public override bool IsClosed { get { return _inner.IsClosed; } }
            public override int RecordsAffected { get { return _inner.RecordsAffected; } }
            public override bool GetBoolean(int ordinal) { return _inner.GetBoolean(ordinal); }
            public override byte GetByte(int ordinal) { return _inner.GetByte(ordinal); }
            public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
            public override char GetChar(int ordinal) { return _inner.GetChar(ordinal); }
            public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
            public override string GetDataTypeName(int ordinal) { return _inner.GetDataTypeName(ordinal); }
            public override DateTime GetDateTime(int ordinal) { return _inner.GetDateTime(ordinal); }
            public override decimal GetDecimal(int ordinal) { return _inner.GetDecimal(ordinal); }
            public override double GetDouble(int ordinal) { return _inner.GetDouble(ordinal); }
            public override System.Collections.IEnumerator GetEnumerator() { return ((System.Collections.IEnumerable)_inner).GetEnumerator(); }
            public override float GetFloat(int ordinal) { return _inner.GetFloat(ordinal); }
            public override Guid GetGuid(int ordinal) { return _inner.GetGuid(ordinal); }
            public override short GetInt16(int ordinal) { return _inner.GetInt16(ordinal); }
            public override int GetInt32(int ordinal) { return _inner.GetInt32(ordinal); }
            public override long GetInt64(int ordinal) { return _inner.GetInt64(ordinal); }
            public override string GetName(int ordinal) { return _inner.GetName(ordinal); }
            public override int GetOrdinal(string name) { return _inner.GetOrdinal(name); }
            public override string GetString(int ordinal) { return _inner.GetString(ordinal); }
            public override bool IsDBNull(int ordinal) { return _inner.IsDBNull(ordinal); }
            public override bool NextResult() { return _inner.NextResult(); }
            public override bool Read() { return _inner.Read(); }
            public override void Close() { _inner.Close(); }
            public override DataTable GetSchemaTable() { return _inner.GetSchemaTable(); }
        }
    }
}
