/*
 * Part of the OleDb stand-in (see OleDbConnection.cs): Access's MID(text, start[, length]) for
 * SQLite, start counted from 1 and the whole rest of the text when no length is given.
 */
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    [SqliteFunction(Name = "MID", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class MidFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
                return DBNull.Value;

            string text = Convert.ToString(args[0]);
            int start = Math.Min(Convert.ToInt32(args[1]) - 1, text.Length);
            int length = text.Length - start;

            if (args.Length > 2)
                length = Math.Min(Convert.ToInt32(args[2]), length);

            return text.Substring(start, length);
        }
    }
}
