/*
 * Stand-in for System.Data.OleDb.OleDbConnection: Mono has no OleDb and there is no Jet provider
 * off Windows. Compiled into the program, it opens the file named by the connection string's
 * Data Source with SQLite through Mono.Data.Sqlite, and gives the SQL Access's MID function.
 */
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Connection;

        /// <summary>
        /// Mono.Data.Sqlite keeps a list of registered functions and adds MID again on each call,
        /// so it is registered once.
        /// </summary>
        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(MidFunction));
        }

        public OleDbConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            Connection = new SqliteConnection("Data Source=" + builder["Data Source"]);
        }

        public void Open()
        {
            Connection.Open();
        }

        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(Connection.BeginTransaction(isolationLevel));
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
