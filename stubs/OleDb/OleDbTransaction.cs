/*
 * Stand-in for System.Data.OleDb.OleDbTransaction (see OleDbConnection.cs): a SQLite transaction,
 * rolled back when it is disposed without a Commit.
 */
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbTransaction : IDisposable
    {
        internal readonly SqliteTransaction Transaction;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Transaction = transaction;
        }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Dispose()
        {
            Transaction.Dispose();
        }
    }
}
