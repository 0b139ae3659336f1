// Stand-in for C#-SQLite's ADO client (Community.CsharpSqlite.SQLiteClient), with the members
// that the DALs call, handing on to Microsoft.Data.Sqlite.
using System;
using System.Data;

namespace Community.CsharpSqlite.SQLiteClient
{
    /// <summary>
    /// A connection opened from C#-SQLite's "Version=3,uri=file:PATH".
    /// </summary>
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string connectionString)
            : base(new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = filePath(connectionString) }.ToString())
        {
        }

        private static string filePath(string connectionString)
        {
            foreach (string part in connectionString.Split(','))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("uri", StringComparison.OrdinalIgnoreCase))
                {
                    string uri = pair[1].Trim();
                    return uri.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? uri.Substring(5) : uri;
                }
            }
            throw new ArgumentException("no uri in the connection string", "connectionString");
        }

        public new SqliteCommand CreateCommand()
        {
            return new SqliteCommand { Connection = this };
        }
    }

    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
        public new SqliteDataReader ExecuteReader()
        {
            return new SqliteDataReader(base.ExecuteReader());
        }
    }

    public static class SqliteParameterCollectionExtension
    {
        /// <summary>
        /// C#-SQLite's Parameters.Add(name, value).
        /// </summary>
        public static void Add(this Microsoft.Data.Sqlite.SqliteParameterCollection parameters, string parameterName, object value)
        {
            parameters.AddWithValue(parameterName, value);
        }
    }

    /// <summary>
    /// A reader whose indexers give null for an SQL NULL, as the DALs test for.
    /// </summary>
    public sealed class SqliteDataReader : IDisposable
    {
        private readonly Microsoft.Data.Sqlite.SqliteDataReader _reader;

        internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader)
        {
            _reader = reader;
        }

        public int GetOrdinal(string name)
        {
            return _reader.GetOrdinal(name);
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public object this[int ordinal]
        {
            get { return _reader.IsDBNull(ordinal) ? null : _reader.GetValue(ordinal); }
        }

        public object this[string name]
        {
            get { return this[_reader.GetOrdinal(name)]; }
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}

namespace Community.CsharpSqlite.FileStream
{
    public static class HandleTracker
    {
        /// <summary>
        /// Releases the file handles that closed connections keep.
        /// </summary>
        public static void Clear()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        }
    }
}
