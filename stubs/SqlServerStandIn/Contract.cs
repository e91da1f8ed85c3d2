// Stand-in for SQL Server (not the real server): the contract between the TDS listener
// (TdsServer) and the SQL engine that runs T-SQL on SQLite (SqlEngine).
namespace SqlServerStandIn;

/// <summary>SQL Server column and parameter types that travel over TDS.</summary>
public enum SqlType { Int, BigInt, SmallInt, TinyInt, Bit, Float, Real, Decimal, NVarChar, VarChar, DateTime2, DateTime, Date, UniqueIdentifier, VarBinary }

/// <summary>A result column: name and the SQL Server type a reader expects.</summary>
public sealed record ColumnInfo(string Name, SqlType Type, int MaxLength = -1, byte Precision = 0, byte Scale = 0, bool Nullable = true);

/// <summary>A parameter of an RPC call (sp_executesql or a procedure), name with its '@'.</summary>
public sealed record Parameter(string Name, SqlType Type, object Value, bool IsOutput = false);

/// <summary>One piece of a batch's answer, in order.</summary>
public abstract record BatchResult;
/// <summary>A result set; row values are null for NULL, else int, long, short, byte, bool, double, float, decimal, string, DateTime, Guid or byte[].</summary>
public sealed record ResultSet(IReadOnlyList<ColumnInfo> Columns, IReadOnlyList<object[]> Rows) : BatchResult;
/// <summary>A statement's affected-row count (DONE with a count); -1 for a statement without one.</summary>
public sealed record RowCount(long Count) : BatchResult;
/// <summary>The return status of a procedure call.</summary>
public sealed record ReturnStatus(int Value) : BatchResult;
/// <summary>An error inside the batch, sent as an ERROR token; the batch goes on only when Continue is set.</summary>
public sealed record ErrorResult(SqlServerError Error, bool Continue = false) : BatchResult;

/// <summary>An error with SQL Server's message number, as a SqlException shows it to the caller.</summary>
public sealed class SqlServerError : Exception
{
    public int Number { get; }
    public byte Severity { get; }
    public byte State { get; }
    public SqlServerError(int number, string message, byte severity = 16, byte state = 1) : base(message)
    {
        Number = number; Severity = severity; State = state;
    }
}

/// <summary>The engine behind the listener: one instance for the server, sessions per connection.</summary>
public interface ISqlEngine
{
    /// <summary>Opens a session on a database, creating the database on first use.</summary>
    ISqlSession Open(string database);
}

/// <summary>One client connection's state: current database and open transaction.</summary>
public interface ISqlSession : IDisposable
{
    string Database { get; }
    /// <summary>Runs a batch (SQL text, or sp_executesql's statement with its parameters); throws SqlServerError for an error that ends the batch.</summary>
    IEnumerable<BatchResult> Execute(string sql, IReadOnlyList<Parameter> parameters);
    /// <summary>Runs a stored procedure by name with the RPC's parameters (not sp_executesql).</summary>
    IEnumerable<BatchResult> ExecuteProcedure(string name, IReadOnlyList<Parameter> parameters);
    /// <summary>Resets the session as sp_reset_connection does (the RESETCONNECTION bit of a pooled connection):
    /// SET options back to their defaults and an open transaction rolled back.</summary>
    void Reset()
    {
    }
    bool InTransaction { get; }
    void BeginTransaction();
    void Commit();
    void Rollback();
}
