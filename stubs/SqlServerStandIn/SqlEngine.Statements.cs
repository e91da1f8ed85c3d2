// Stand-in for SQL Server (not the real server): T-SQL statements (control flow, variables, DML, EXEC) of the SQL engine.
using System.Text;

namespace SqlServerStandIn;

internal sealed class Var
{
    public string Type;
    public object Value;
    public List<ColDef> Table;
    public string Temp;
    public string Name;
}

/// <summary>The variables of a batch, procedure or function body, and where its results go.</summary>
internal sealed class Frame
{
    public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public List<BatchResult> Out;

    public Frame(List<BatchResult> output)
    {
        Out = output;
    }
}

internal sealed class ParamDef
{
    public string Name;
    public string Type;
    public bool HasDefault;
    public object Default;
}

/// <summary>The header of a view, function or procedure definition; Body is the token index after AS.</summary>
internal sealed class Module
{
    public string Kind;
    public string Schema;
    public string Name;
    public List<ParamDef> Params = new();
    public string Returns;
    public string ReturnVar;
    public List<ColDef> Table;
    public int Body;
    public string Definition;
}

internal sealed class ReturnSignal : Exception
{
    public object Value;
}

internal sealed partial class Parser
{
    private sealed class Target
    {
        public string Sql;
        public string Alias;
        public string Display;
        public List<ColDef> Cols;
        public CatObj Obj;
    }

    private sealed class Output
    {
        public List<string> Items = new();
        public List<Col> Cols = new();
        public Var Into;
    }

    /// <summary>Runs every statement of the batch (or of a body, from the current position).</summary>
    public void RunBatch()
    {
        bool first = true;
        while (Cur.Kind != TK.End)
        {
            if (AcceptOp(";"))
                continue;
            Statement(first);
            first = false;
        }
    }

    private void Statement(bool first = false)
    {
        B = new Dictionary<string, object>();
        var t = Cur;
        if (t.IsOp("(") || t.Is("SELECT") || (t.Is("WITH") && !Next().IsOp("(")))
        {
            SelectStatement();
            return;
        }
        if (t.Kind != TK.Ident)
            throw Syntax();
        switch (t.Text.ToUpperInvariant())
        {
            case "INSERT": Insert(); break;
            case "UPDATE": Update(); break;
            case "DELETE": Delete(); break;
            case "MERGE": Merge(); break;
            case "DECLARE": Declare(); break;
            case "SET": Set(); break;
            case "IF": If(); break;
            case "BEGIN": Begin(); break;
            case "RETURN": Return(); break;
            case "EXEC":
            case "EXECUTE":
                Exec();
                break;
            case "CREATE":
            case "ALTER":
            case "DROP":
            case "TRUNCATE":
                Ddl(first);
                break;
            case "COMMIT":
            case "ROLLBACK":
            case "SAVE":
                Transaction();
                break;
            case "RAISERROR": RaisError(); break;
            case "THROW": Throw(); break;
            case "PRINT":
                // PRINT parses its expression but never evaluates or sends it; SQL Server returns
                // the text to the client as an informational message.
                p++;
                Expr(new Scope());
                break;
            default:
                throw Syntax();
        }
    }

    private object Eval(X e)
    {
        return Live ? S.Query("SELECT " + e.Sql, B, out _)[0][0] : null;
    }

    private void SelectStatement()
    {
        var q = Query(new Scope(), true);
        if (!Live)
            return;
        var rows = S.Query(q.Sql, B, out var names);
        S.RowCountValue = rows.Count;
        if (q.Assigns != null)
        {
            if (rows.Count > 0)
            {
                for (int i = 0; i < q.Assigns.Count; i++)
                    SetVar(q.Assigns[i], rows[^1][i]);
            }
            return;
        }
        F.Out.Add(Session.Result(q.Cols ?? names.Select(n => new Col(n, null)).ToList(), rows));
    }

    private void SetVar(string name, object value)
    {
        if (!F.Vars.TryGetValue(name, out var v) || v.Table != null)
            throw new SqlServerError(137, $"Must declare the scalar variable \"{name}\".");
        v.Value = Values.Coerce(value, v.Type);
    }

    private void Declare()
    {
        Expect("DECLARE");
        do
        {
            if (Cur.Kind != TK.Var)
                throw Syntax();
            string name = T[p++].Text;
            if (F.Vars.ContainsKey(name))
                throw new SqlServerError(134, $"The variable name '{name}' has already been declared. Variable names must be unique within a query batch or stored procedure.");
            Accept("AS");
            var v = new Var { Name = name };
            if (Accept("TABLE"))
            {
                v.Table = ColumnDefs();
                v.Temp = S.CreateTemp(v.Table);
            }
            else
            {
                v.Type = TypeName();
                if (AcceptOp("="))
                    v.Value = Values.Coerce(Eval(Expr(new Scope())), v.Type);
            }
            F.Vars[name] = v;
        }
        while (AcceptOp(","));
    }

    private void Set()
    {
        Expect("SET");
        if (Cur.Kind == TK.Var)
        {
            string name = T[p++].Text;
            string op = Cur.Kind == TK.Op && Cur.Text is "=" or "+=" or "-=" or "*=" or "/=" ? T[p++].Text : throw Syntax();
            var e = Expr(new Scope());
            if (op != "=")
                e = Combine(op.Substring(0, 1), VarRef(name), e);
            if (Live)
                SetVar(name, Eval(e));
            return;
        }
        string option = Name().ToUpperInvariant();
        if (option == "IDENTITY_INSERT")
        {
            var parts = MultiName();
            bool on = Accept("ON") || (Accept("OFF") ? false : throw Syntax());
            if (Live)
                S.SetIdentityInsert(parts, on);
            return;
        }
        if (option is "NOCOUNT" or "XACT_ABORT")
        {
            bool on = Accept("ON") || (Accept("OFF") ? false : throw Syntax());
            if (Live && option == "NOCOUNT")
                S.NoCount = on;
            else if (Live)
                S.XactAbort = on;
            return;
        }
        // Any other SET option, such as ANSI_NULLS or TRANSACTION ISOLATION LEVEL, is skipped to
        // the end of the statement and has no effect, unlike SQL Server, which applies it.
        while (!AtStatementEnd)
            p++;
    }

    private void If()
    {
        Expect("IF");
        var cond = Expr(new Scope());
        bool outer = Live;
        bool value = Live && Convert.ToInt64(S.Query("SELECT CASE WHEN " + cond.Sql + " THEN 1 ELSE 0 END", B, out _)[0][0]) == 1;
        Live = outer && value;
        try
        {
            Statement();
            if (Cur.IsOp(";") && Next().Is("ELSE"))
                p++;
            if (Accept("ELSE"))
            {
                Live = outer && !value;
                Statement();
            }
        }
        finally
        {
            Live = outer;
        }
    }

    private void Begin()
    {
        Expect("BEGIN");
        if (Accept("TRAN") || Accept("TRANSACTION"))
        {
            if (Cur.IsName && !AtStatementEnd)
                p++;
            if (Live)
                S.BeginTransaction();
            return;
        }
        // BEGIN TRY and BEGIN DISTRIBUTED are rejected as syntax errors here, though SQL Server
        // supports TRY...CATCH blocks and distributed transactions.
        if (Cur.Is("TRY") || Cur.Is("DISTRIBUTED"))
            throw Syntax();
        while (!Accept("END"))
        {
            if (Cur.Kind == TK.End)
                throw Syntax();
            if (!AcceptOp(";"))
                Statement();
        }
    }

    private void Return()
    {
        Expect("RETURN");
        object value = null;
        if (!AtStatementEnd)
            value = Eval(Expr(new Scope()));
        if (Live)
            throw new ReturnSignal { Value = value };
    }

    private void Transaction()
    {
        string verb = T[p++].Text.ToUpperInvariant();
        bool word = Accept("TRAN") || Accept("TRANSACTION") || Accept("WORK");
        string name = Cur.IsName && !AtStatementEnd ? T[p++].Text : Cur.Kind == TK.Var ? Values.Text(VarRefValue(T[p++].Text)) : null;
        if (!Live)
            return;
        // A ROLLBACK naming something that is not a savepoint rolls back the whole transaction
        // here; SQL Server accepts only the outermost transaction's name or a savepoint name and
        // otherwise raises error 6401.
        if (verb == "SAVE")
            S.Savepoint(name ?? throw Syntax());
        else if (verb == "COMMIT")
            S.Commit();
        else if (name != null && S.HasSavepoint(name))
            S.RollbackTo(name);
        else
            S.Rollback();
    }

    private object VarRefValue(string name)
    {
        return F.Vars.TryGetValue(name, out var v) ? v.Value : throw new SqlServerError(137, $"Must declare the scalar variable \"{name}\".");
    }

    private void RaisError()
    {
        Expect("RAISERROR");
        ExpectOp("(");
        var args = new List<X> { Expr(new Scope()) };
        while (AcceptOp(","))
            args.Add(Expr(new Scope()));
        ExpectOp(")");
        if (Accept("WITH"))
        {
            do
            {
                // WITH options such as LOG, NOWAIT and SETERROR are read and ignored; in SQL
                // Server they write to the error log, send the message at once and set @@ERROR.
                Name();
            }
            while (AcceptOp(","));
        }
        if (!Live)
            return;
        var values = S.Query("SELECT " + string.Join(", ", args.Select(a => a.Sql)), B, out _)[0];
        int severity = Convert.ToInt32(values[1]);
        // When the first argument is a message number, its digits become the format text here; SQL
        // Server instead looks the number up in sys.messages.
        string format = Values.Text(values[0]) ?? "";
        var sb = new StringBuilder();
        int next = 3;
        for (int i = 0; i < format.Length; i++)
        {
            if (format[i] == '%' && i + 1 < format.Length)
            {
                int j = i + 1;
                // Flags, width and precision between % and the type letter are skipped and not
                // applied, and a * width takes no argument, unlike SQL Server's RAISERROR
                // formatting.
                while (j < format.Length && !char.IsLetter(format[j]) && format[j] != '%')
                    j++;
                if (format[j] == '%')
                    sb.Append('%');
                else
                    sb.Append(next < values.Length ? Values.Text(values[next++]) ?? "(null)" : "(null)");
                i = j;
                continue;
            }
            sb.Append(format[i]);
        }
        // Severities below 11 produce no output in this stub; SQL Server sends them as
        // informational messages.
        if (severity >= 11)
        {
            var number = values[0] is long id ? (int)id : 50000;
            F.Out.Add(new ErrorResult(new SqlServerError(number, sb.ToString(), (byte)Math.Min(severity, 25), (byte)Convert.ToInt32(values[2])), true));
        }
    }

    private void Throw()
    {
        Expect("THROW");
        // THROW with no arguments, which rethrows inside a CATCH block in SQL Server, fails to
        // parse here, and the number is not checked against the 50000 minimum that SQL Server
        // enforces with error 35100.
        var number = Expr(new Scope());
        ExpectOp(",");
        var message = Expr(new Scope());
        ExpectOp(",");
        var state = Expr(new Scope());
        if (Live)
        {
            var v = S.Query("SELECT " + number.Sql + ", " + message.Sql + ", " + state.Sql, B, out _)[0];
            throw new SqlServerError(Convert.ToInt32(v[0]), Values.Text(v[1]), 16, (byte)Convert.ToInt32(v[2]));
        }
    }

    // ---- EXEC ----

    private void Exec()
    {
        p++;
        if (AcceptOp("("))
        {
            var e = Expr(new Scope());
            ExpectOp(")");
            if (Live)
            {
                string sql = Values.Text(Eval(e));
                var nested = new Parser(S, sql, new Frame(F.Out));
                try
                {
                    nested.RunBatch();
                }
                catch (ReturnSignal)
                {
                }
            }
            return;
        }
        string statusVariable = null;
        if (Cur.Kind == TK.Var && Next().IsOp("="))
        {
            statusVariable = Cur.Text;
            p += 2;
        }
        var parts = MultiName();
        var names = new List<string>();
        var exprs = new List<X>();
        if (!AtStatementEnd)
        {
            do
            {
                string name = null;
                if (Cur.Kind == TK.Var && Next().IsOp("="))
                {
                    name = Cur.Text;
                    p += 2;
                }
                X e;
                if (Accept("DEFAULT"))
                    e = new X("DEFAULT", null);
                else if (Cur.Kind == TK.Ident && !Reserved.Contains(Cur.Text) && !Next().IsOp("(") && !Next().IsOp("."))
                    e = new X(Values.Literal(T[p++].Text), SqlType.NVarChar);
                else
                    e = Unary(new Scope());
                // OUTPUT and OUT are accepted, but the procedure's final parameter values are
                // never copied back into the caller's variables, which SQL Server does.
                if (!Accept("OUTPUT"))
                    Accept("OUT");
                names.Add(name);
                exprs.Add(e);
            }
            while (AcceptOp(","));
        }
        if (!Live)
            return;
        var values = exprs.Count == 0 ? new object[0] : S.Query("SELECT " + string.Join(", ", exprs.Select(x => x.Sql == "DEFAULT" ? "NULL" : x.Sql)), B, out _)[0];
        var args = names.Select((n, i) => new Arg(n, values[i], exprs[i].Sql == "DEFAULT")).ToList();
        object status = CallProcedure(S, parts, args, F.Out);
        if (statusVariable != null)
            SetVar(statusVariable, status);
    }

    internal sealed record Arg(string Name, object Value, bool IsDefault);

    /// <summary>Runs a system or user procedure; returns its return status.</summary>
    internal static object CallProcedure(Session s, List<string> parts, List<Arg> args, List<BatchResult> output)
    {
        string name = parts[^1];
        object Named(int position, string param) => args.FirstOrDefault(a => param.Equals(a.Name, StringComparison.OrdinalIgnoreCase))?.Value ?? (position < args.Count && args[position].Name == null ? args[position].Value : null);
        switch (name.ToLowerInvariant())
        {
            // These system procedures do nothing and report status 0; in SQL Server sp_getapplock
            // takes a lock and the extended-property procedures change metadata.
            case "sp_getapplock":
            case "sp_releaseapplock":
            case "sp_addextendedproperty":
            case "sp_updateextendedproperty":
            case "sp_dropextendedproperty":
                return 0L;
            case "sp_rename":
                s.Rename(Values.Text(Named(0, "@objname")), Values.Text(Named(1, "@newname")), Values.Text(Named(2, "@objtype")));
                return 0L;
            case "sp_executesql":
                // The @params declaration string is ignored: parameter types are guessed from the
                // values (bigint, float or nvarchar(max)), unnamed values all land in @p, and
                // OUTPUT values are not returned, whereas SQL Server declares each parameter from
                // @params.
                var frame = new Frame(output);
                foreach (var a in args.Skip(2))
                    frame.Vars[a.Name ?? "@p"] = new Var { Name = a.Name, Type = a.Value is long ? "bigint" : a.Value is double ? "float" : "nvarchar(max)", Value = a.Value };
                s.RunNested(Values.Text(Named(0, "@stmt")), frame);
                return 0L;
        }
        var (schema, objectName) = SplitName(parts);
        var obj = s.Find(schema, objectName);
        if (obj == null || obj.Type != "P")
            throw new SqlServerError(2812, $"Could not find stored procedure '{string.Join(".", parts)}'.");
        var body = new Parser(s, obj.Definition, new Frame(output));
        var module = body.Module();
        for (int i = 0; i < args.Count; i++)
        {
            if (args[i].Name == null && i >= module.Params.Count)
                throw new SqlServerError(8144, $"Procedure or function {module.Name} has too many arguments specified.");
            if (args[i].Name != null && !module.Params.Any(m => m.Name.Equals(args[i].Name, StringComparison.OrdinalIgnoreCase)))
                throw new SqlServerError(8145, $"{args[i].Name} is not a parameter for procedure {module.Name}.");
        }
        for (int i = 0; i < module.Params.Count; i++)
        {
            var prm = module.Params[i];
            var arg = args.FirstOrDefault(a => prm.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)) ?? (i < args.Count && args[i].Name == null ? args[i] : null);
            if ((arg == null || arg.IsDefault) && !prm.HasDefault)
                throw new SqlServerError(201, $"Procedure or function '{module.Name}' expects parameter '{prm.Name}', which was not supplied.");
            object value = arg == null || arg.IsDefault ? prm.Default : arg.Value;
            body.F.Vars[prm.Name] = new Var { Name = prm.Name, Type = prm.Type, Value = Values.Coerce(value, prm.Type) };
        }
        bool noCount = s.NoCount;
        try
        {
            body.RunBatch();
        }
        catch (ReturnSignal r)
        {
            return r.Value ?? 0L;
        }
        finally
        {
            s.NoCount = noCount;
        }
        return 0L;
    }

    // ---- DML ----

    private Target DmlTarget()
    {
        if (Cur.Kind == TK.Var)
        {
            var v = TableVar(T[p++].Text);
            return new Target { Sql = "temp." + Bracket(v.Temp), Alias = v.Name, Display = v.Name, Cols = v.Table };
        }
        var parts = MultiName();
        var (schema, name) = SplitName(parts);
        var obj = S.Find(schema, name);
        // Only user tables are DML targets here, so an updatable view, or a FROM alias used as the
        // target as in UPDATE a SET ... FROM T a, gives error 208, though SQL Server accepts both.
        if (obj == null || obj.Type != "U")
        {
            if (Live)
                throw new SqlServerError(208, $"Invalid object name '{string.Join(".", parts)}'.");
            return new Target { Sql = "main." + Bracket(name), Alias = name, Display = name };
        }
        return new Target { Sql = S.Db(obj.Schema) + "." + Bracket(obj.Name), Alias = obj.Name, Display = obj.Schema + "." + obj.Name, Cols = obj.Table.Columns, Obj = obj };
    }

    private static List<Col> TypedCols(Target target)
    {
        return target.Cols?.Select(c => new Col(c.Name, Values.TypeOf(c.Type))).ToList();
    }

    private ColDef TargetColumn(Target target, string name)
    {
        var col = target.Cols?.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        if (col == null && target.Cols != null)
            throw new SqlServerError(207, $"Invalid column name '{name}'.");
        return col;
    }

    private string Store(X value, Target target, ColDef col)
    {
        if (col == null || value.Sql == "NULL")
            return value.Sql;
        return "__store(" + value.Sql + ", '" + col.Type + "', " + Values.Literal(S.Database + "." + target.Display + "|" + col.Name) + ")";
    }

    private Output OutputClause(Target target, Scope scope)
    {
        var output = new Output();
        scope.Sources.Add(new Source { Alias = "inserted", Cols = TypedCols(target) });
        scope.Sources.Add(new Source { Alias = "deleted", Cols = TypedCols(target) });
        OutputMode = true;
        do
        {
            var e = Expr(scope);
            string alias = Alias();
            output.Items.Add(e.Sql);
            output.Cols.Add(new Col(alias ?? e.Name ?? "", e.Type));
        }
        while (AcceptOp(","));
        OutputMode = false;
        if (Accept("INTO"))
        {
            output.Into = TableVar(T[p++].Text);
            if (Cur.IsOp("("))
                ColumnNames();
        }
        return output;
    }

    /// <summary>Runs a DML statement atomically; sends its OUTPUT rows (or stores them INTO a table variable).</summary>
    private void RunDml(string verb, Target target, string sql, Output output)
    {
        S.Verb = verb;
        S.TargetDisplay = target.Display;
        List<object[]> rows = null;
        long count = 0;
        S.Atomic(() =>
        {
            if (output != null)
            {
                rows = S.Query(sql + " RETURNING " + string.Join(", ", output.Items), B, out _);
                count = rows.Count;
                StoreOutput(output, rows);
            }
            else
                count = S.NonQuery(sql, B);
        });
        Finish(verb, target, output, rows, count);
    }

    private void StoreOutput(Output output, List<object[]> rows)
    {
        if (output?.Into == null)
            return;
        foreach (var row in rows)
        {
            var binds = new Dictionary<string, object>();
            for (int i = 0; i < row.Length; i++)
                binds["@o" + i] = row[i];
            S.NonQuery("INSERT INTO temp." + Bracket(output.Into.Temp) + " VALUES (" + string.Join(", ", binds.Keys) + ")", binds);
        }
    }

    private void Finish(string verb, Target target, Output output, List<object[]> rows, long count)
    {
        S.RowCountValue = count;
        if (verb == "INSERT" && count > 0 && target.Obj != null && target.Cols.Any(c => c.Identity))
            S.LastIdentity = S.LastInsertRowId();
        if (output != null && output.Into == null)
            F.Out.Add(Session.Result(output.Cols, rows));
        else if (!S.NoCount)
            F.Out.Add(new RowCount(count));
    }

    private void Insert()
    {
        Expect("INSERT");
        Accept("INTO");
        var target = DmlTarget();
        var cols = Cur.IsOp("(") ? ColumnNames() : null;
        bool listed = cols != null;
        var output = Accept("OUTPUT") ? OutputClause(target, new Scope()) : null;
        bool identityInsert = target.Obj != null && S.IdentityInsertTableId == target.Obj.Id;
        cols ??= target.Cols?.Where(c => !c.Identity || identityInsert).Select(c => c.Name).ToList();
        var defs = cols?.Select(c => TargetColumn(target, c)).ToList();
        if (Live && target.Obj != null)
        {
            var identity = target.Cols.FirstOrDefault(c => c.Identity);
            if (identity != null && !identityInsert && defs.Contains(identity))
                throw new SqlServerError(544, $"Cannot insert explicit value for identity column in table '{target.Obj.Name}' when IDENTITY_INSERT is set to OFF.");
            if (identity != null && identityInsert && !defs.Contains(identity))
                throw new SqlServerError(545, $"Explicit value must be specified for identity column in table '{target.Obj.Name}' either when IDENTITY_INSERT is set to ON or when a replication user is inserting into a NOT FOR REPLICATION identity column.");
        }
        string columnList = cols == null ? "" : "(" + string.Join(", ", cols.Select(Bracket)) + ") ";
        string sql;
        if (Accept("DEFAULT"))
        {
            Expect("VALUES");
            sql = "INSERT INTO " + target.Sql + " DEFAULT VALUES";
        }
        else if (Accept("VALUES"))
        {
            var rows = new List<string>();
            do
            {
                ExpectOp("(");
                var values = new List<string>();
                do
                {
                    int i = values.Count;
                    var col = defs != null && i < defs.Count ? defs[i] : null;
                    values.Add(Accept("DEFAULT") ? col?.Default ?? "NULL" : Store(Expr(new Scope()), target, col));
                }
                while (AcceptOp(","));
                ExpectOp(")");
                CheckInsertCount(cols, listed, values.Count, true);
                rows.Add("(" + string.Join(", ", values) + ")");
            }
            while (AcceptOp(","));
            sql = "INSERT INTO " + target.Sql + " " + columnList + "VALUES " + string.Join(", ", rows);
        }
        else if (Cur.Is("SELECT") || Cur.Is("WITH") || Cur.IsOp("("))
        {
            var q = Query(new Scope());
            if (q.Cols != null)
                CheckInsertCount(cols, listed, q.Cols.Count, false);
            sql = "INSERT INTO " + target.Sql + " " + columnList + q.Sql;
        }
        else
            throw Syntax();
        if (Live)
            RunDml("INSERT", target, sql, output);
    }

    private static void CheckInsertCount(List<string> cols, bool listed, int count, bool values)
    {
        if (cols == null || cols.Count == count)
            return;
        if (!listed)
            throw new SqlServerError(213, "Column name or number of supplied values does not match table definition.");
        if (values)
        {
            throw cols.Count > count
                ? new SqlServerError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.")
                : new SqlServerError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
        }
        throw cols.Count > count
            ? new SqlServerError(120, "The select list for the INSERT statement contains fewer items than the insert list. The number of SELECT values must match the number of INSERT columns.")
            : new SqlServerError(121, "The select list for the INSERT statement contains more items than the insert list. The number of SELECT values must match the number of INSERT columns.");
    }

    private void Update()
    {
        Expect("UPDATE");
        var target = DmlTarget();
        var scope = new Scope();
        scope.Sources.Add(new Source { Alias = target.Alias, Cols = TypedCols(target) });
        Expect("SET");
        var sets = new List<string>();
        do
        {
            var parts = MultiName();
            var col = TargetColumn(target, parts[^1]);
            if (col != null && col.Identity && Live)
                throw new SqlServerError(8102, $"Cannot update identity column '{col.Name}'.");
            string op = Cur.Kind == TK.Op && Cur.Text is "=" or "+=" or "-=" or "*=" or "/=" ? T[p++].Text : throw Syntax();
            var e = Expr(scope);
            if (op != "=")
                e = Combine(op.Substring(0, 1), Column(parts, scope), e);
            sets.Add(Bracket(parts[^1]) + " = " + Store(e, target, col));
        }
        while (AcceptOp(","));
        var output = Accept("OUTPUT") ? OutputClause(target, scope) : null;
        string sql = "UPDATE " + target.Sql + " AS " + Bracket(target.Alias) + " SET " + string.Join(", ", sets);
        if (Accept("FROM"))
            sql += " FROM " + FromList(scope);
        if (Accept("WHERE"))
            sql += " WHERE " + Expr(scope).Sql;
        if (Live)
            RunDml("UPDATE", target, sql, output);
    }

    private void Delete()
    {
        Expect("DELETE");
        Accept("FROM");
        var target = DmlTarget();
        var scope = new Scope();
        scope.Sources.Add(new Source { Alias = target.Alias, Cols = TypedCols(target) });
        var output = Accept("OUTPUT") ? OutputClause(target, scope) : null;
        // DELETE takes no TOP clause and no second FROM for joins, both of which SQL Server
        // allows.
        string sql = "DELETE FROM " + target.Sql + " AS " + Bracket(target.Alias);
        if (Accept("WHERE"))
            sql += " WHERE " + Expr(scope).Sql;
        if (Live)
            RunDml("DELETE", target, sql, output);
    }

    /// <summary>The MERGE that EF Core sends to insert several rows: USING (VALUES ...) AS i (...) ON 1=0
    /// WHEN NOT MATCHED THEN INSERT ... OUTPUT ...; each source row is inserted in order.</summary>
    private void Merge()
    {
        Expect("MERGE");
        Accept("INTO");
        var target = DmlTarget();
        Alias();
        Expect("USING");
        ExpectOp("(");
        Expect("VALUES");
        var rows = new List<List<X>>();
        do
        {
            ExpectOp("(");
            var row = new List<X>();
            do
            {
                row.Add(Expr(new Scope()));
            }
            while (AcceptOp(","));
            ExpectOp(")");
            rows.Add(row);
        }
        while (AcceptOp(","));
        ExpectOp(")");
        string alias = Alias() ?? throw Syntax();
        var names = ColumnNames();
        Expect("ON");
        if (Expr(new Scope()).Sql != "(1 = 0)")
            throw new SqlServerError(102, "Incorrect syntax near 'ON'. (stand-in: only MERGE ... ON 1=0 WHEN NOT MATCHED THEN INSERT is supported)");
        int start = p;
        var all = new List<object[]>();
        Output output = null;
        string identityColumn = target.Obj != null && S.IdentityInsertTableId == target.Obj.Id ? null : target.Cols?.FirstOrDefault(c => c.Identity)?.Name;
        foreach (var row in rows)
        {
            p = start;
            RowAlias = alias;
            RowSubst = new Dictionary<string, X>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < names.Count; i++)
                RowSubst[names[i]] = row[i];
            Expect("WHEN");
            Expect("NOT");
            Expect("MATCHED");
            if (Accept("BY"))
                Expect("TARGET");
            Expect("THEN");
            Expect("INSERT");
            var cols = ColumnNames();
            Expect("VALUES");
            ExpectOp("(");
            var values = new List<string>();
            do
            {
                values.Add(Store(Expr(new Scope()), target, TargetColumn(target, cols[values.Count])));
            }
            while (AcceptOp(","));
            ExpectOp(")");
            if (identityColumn != null && cols.Any(c => c.Equals(identityColumn, StringComparison.OrdinalIgnoreCase)) && Live)
                throw new SqlServerError(544, $"Cannot insert explicit value for identity column in table '{target.Obj.Name}' when IDENTITY_INSERT is set to OFF.");
            output = Accept("OUTPUT") ? OutputClause(target, new Scope()) : null;
            RowAlias = null;
            string sql = "INSERT INTO " + target.Sql + " (" + string.Join(", ", cols.Select(Bracket)) + ") VALUES (" + string.Join(", ", values) + ")";
            if (Live)
            {
                S.Verb = "INSERT";
                S.TargetDisplay = target.Display;
                // Each source row is inserted in its own atomic step, so a failure on a later row
                // keeps the rows already inserted, while SQL Server runs the whole MERGE as one
                // statement.
                S.Atomic(() =>
                {
                    if (output != null)
                    {
                        var returned = S.Query(sql + " RETURNING " + string.Join(", ", output.Items), B, out _);
                        StoreOutput(output, returned);
                        all.AddRange(returned);
                    }
                    else
                        S.NonQuery(sql, B);
                });
            }
        }
        if (Live)
            Finish("INSERT", target, output, all, rows.Count);
    }
}
