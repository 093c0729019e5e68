/*
 * Stand-in for System.Data.OleDb.OleDbDataReader (see OleDbConnection.cs): the rows of a SQLite
 * query.
 */
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Has only four members, unlike the real OleDbDataReader, a full DbDataReader.
    /// </summary>
    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public bool IsDBNull(int ordinal)
        {
            return reader.IsDBNull(ordinal);
        }

        public string GetString(int ordinal)
        {
            return reader.GetString(ordinal);
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
