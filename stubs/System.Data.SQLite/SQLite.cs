// Stand-in for System.Data.SQLite: SQLiteConnection, SQLiteCommand, SQLiteParameter,
// SQLiteDataAdapter, SQLiteDataReader and SQLiteTransaction with the members the monitor calls,
// each handing on to the matching class of Mono.Data.Sqlite.
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// The System.Data.SQLite class derives from DbConnection, but this one implements only
    /// IDisposable. The same holds for the command (DbCommand), parameter (DbParameter),
    /// transaction (DbTransaction) and adapter (DbDataAdapter) classes below. None of them can be
    /// passed where the ADO.NET base types or interfaces are expected.
    /// </summary>
    public sealed class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString) { Inner = new SqliteConnection(connectionString); }

        public static void CreateFile(string databaseFileName) { SqliteConnection.CreateFile(databaseFileName); }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public SQLiteTransaction BeginTransaction() { return new SQLiteTransaction(Inner.BeginTransaction()); }

        public DataTable GetSchema(string collectionName) { return Inner.GetSchema(collectionName); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SQLiteTransaction : IDisposable
    {
        private readonly SqliteTransaction inner;

        internal SQLiteTransaction(SqliteTransaction transaction) { inner = transaction; }

        public void Commit() { inner.Commit(); }

        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SQLiteParameter
    {
        internal readonly SqliteParameter Inner = new SqliteParameter();

        public SQLiteParameter(string parameterName, object value) { Inner.ParameterName = parameterName; Inner.Value = value; }
    }

    /// <summary>
    /// The library's collection also offers Add, Count and indexing, but this one has only
    /// AddRange. AddRange adds each parameter's wrapped object to the command.
    /// </summary>
    public sealed class SQLiteParameterCollection
    {
        private readonly SqliteCommand command;

        internal SQLiteParameterCollection(SqliteCommand command) { this.command = command; }

        public void AddRange(SQLiteParameter[] values)
        {
            foreach (SQLiteParameter value in values)
            {
                command.Parameters.Add(value.Inner);
            }
        }
    }

    public sealed class SQLiteCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        public SQLiteCommand(SQLiteConnection connection) : this(null, connection) { }

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            Inner = new SqliteCommand(commandText, connection.Inner);
            Parameters = new SQLiteParameterCollection(Inner);
        }

        public string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }

        public SQLiteParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }

        public object ExecuteScalar() { return Inner.ExecuteScalar(); }

        public SQLiteDataReader ExecuteReader(CommandBehavior behavior) { return new SQLiteDataReader(Inner.ExecuteReader(behavior)); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SQLiteDataAdapter
    {
        private readonly SqliteDataAdapter inner;

        public SQLiteDataAdapter(SQLiteCommand command) { inner = new SqliteDataAdapter(command.Inner); }

        public int Fill(DataTable dataTable) { return inner.Fill(dataTable); }
    }

    /// <summary>The rows of a query; every member reads the Mono.Data.Sqlite reader it wraps.</summary>
    public sealed class SQLiteDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal SQLiteDataReader(SqliteDataReader reader) { inner = reader; }

        public override object this[int ordinal] { get { return inner[ordinal]; } }
        public override object this[string name] { get { return inner[name]; } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
    }
}
