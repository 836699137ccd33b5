// A stand-in for Microsoft SQL Server (not the real product): the types that pass between
// the TDS front end (Tds*.cs) and the SQL engine over SQLite (Engine*.cs).
using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    /// <summary>SQL Server types the stand-in sends back.</summary>
    public enum SqlType { Int, BigInt, NVarChar, DateTime, Decimal, Bit, Float }

    public sealed class Column
    {
        public string Name;
        public SqlType Type;
        public byte Precision = 18; // Decimal only
        public byte Scale;          // Decimal only
    }

    /// <summary>Values in Rows are null (NULL), int, long, string, DateTime, decimal, bool or double, matching Column.Type.</summary>
    public sealed class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>One statement's outcome: rows (Result) or a count of rows affected (-1 when none applies).</summary>
    public sealed class StatementResult
    {
        public ResultSet Result;
        public long RowsAffected = -1;
        public ushort CurCmd; // 0xC1 select, 0xC3 insert, 0xC4 delete, 0xC5 update, 0 other
    }

    /// <summary>A parameter of an RPC call. Value is null for NULL, else int, long, string, DateTime, decimal, bool, double or byte[].</summary>
    public sealed class Param
    {
        public string Name;      // with '@', as the client sent it; null or empty for positional
        public object Value;
        public bool Output;
        public SqlType Type;     // the type the client declared (for output values)
    }

    /// <summary>A SQL Server error: the TDS front end sends it as an ERROR token (Class 16 unless set).</summary>
    public sealed class SqlServerException : Exception
    {
        public int Number;
        public byte Class = 16;
        public SqlServerException(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>The results of one request. Error, when set, ended the request after Results.</summary>
    public sealed class BatchResult
    {
        public List<StatementResult> Results = new List<StatementResult>();
        public SqlServerException Error;
    }

    /// <summary>One client connection's view of the engine (variables, @@IDENTITY, transaction).</summary>
    public interface ISession : IDisposable
    {
        /// <summary>A SQL_BATCH: T-SQL text, one or more statements.</summary>
        BatchResult ExecuteBatch(string sql);
        /// <summary>An RPC: "sp_executesql" (params[0] = statement, params[1] = declaration, then named values)
        /// or a stored procedure by name. Output parameters get their Value set on return.</summary>
        BatchResult ExecuteRpc(string procName, List<Param> parameters);
        void BeginTransaction();
        void Commit();
        void Rollback();
        /// <summary>RESETCONNECTION: rolls back an open transaction, forgets session state.</summary>
        void Reset();
    }

    public interface IEngine
    {
        /// <summary>Runs a T-SQL script (batches split on GO lines); throws SqlServerException on failure.</summary>
        void RunScript(string text);
        ISession OpenSession();
    }
}
