/*
 * Stand-in for System.Data.OleDb.OleDbCommand (see OleDbConnection.cs): runs the SQL as it is on
 * SQLite, with the @name parameters given through Parameters.AddWithValue.
 */
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        private readonly SqliteCommand command;

        public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
        {
            command = new SqliteCommand(commandText, connection.Connection, transaction.Transaction);
        }

        public SqliteParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(command.ExecuteReader(behavior));
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
