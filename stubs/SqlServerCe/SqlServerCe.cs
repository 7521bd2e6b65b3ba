// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), whose engine is
// Windows-native and not served here. Only the members the library calls; the work is handed on
// to SQLite through Mono.Data.Sqlite, on the file named by the connection string's Data Source.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection Connection;

        // File Mode=Read Write opens an existing database only, so a missing file fails on Open.
        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Connection = new SqliteConnection("Data Source=" + builder["Data Source"] + ";FailIfMissing=True");
        }

        public void Open() => Connection.Open();

        public void Close() => Connection.Close();
    }

    public class SqlCeCommand
    {
        private readonly SqliteCommand command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Connection);
            Parameters = new SqlCeParameterCollection(command.Parameters);
        }

        public SqlCeParameterCollection Parameters { get; }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();

        public SqlCeDataReader ExecuteReader() => new SqlCeDataReader(command.ExecuteReader());
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value) => parameters.AddWithValue(parameterName, value);
    }

    public class SqlCeDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() => reader.Read();

        public string GetString(int ordinal) => reader.GetString(ordinal);
    }
}
