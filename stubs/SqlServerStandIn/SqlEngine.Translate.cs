// Stand-in for SQL Server (not the real server): translation of T-SQL queries and expressions to SQLite.
using System.Text;

namespace SqlServerStandIn;

/// <summary>A result or source column: name and SQL Server type (null when only the value tells).</summary>
internal sealed record Col(string Name, SqlType? Type);

/// <summary>A translated expression: SQLite text, SQL Server type, the column name it carries.</summary>
internal readonly record struct X(string Sql, SqlType? Type, string Name = null, bool Literal = false);

/// <summary>A translated query; Cols is null when a * over an unknown source hides the columns.</summary>
internal sealed class Q
{
    public string Sql;
    public List<Col> Cols;
    public List<string> Assigns;
    public string Limit;
    public Scope Scope;
}

internal sealed class Source
{
    public string Alias;
    public List<Col> Cols;
}

internal sealed class Scope
{
    public Scope Parent;
    public List<Source> Sources = new();
    public Dictionary<string, Q> Ctes = new(StringComparer.OrdinalIgnoreCase);
}

/// <summary>Parses T-SQL and writes SQLite: this part holds queries, table sources and expressions.</summary>
internal sealed partial class Parser
{
    private static readonly HashSet<string> StmtStart = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "MERGE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "EXEC", "EXECUTE", "RETURN",
        "CREATE", "ALTER", "DROP", "WHILE", "PRINT", "RAISERROR", "THROW", "COMMIT", "ROLLBACK", "SAVE", "TRUNCATE", "WITH", "GO", "USE",
    };

    private static readonly HashSet<string> Reserved = new(StmtStart, StringComparer.OrdinalIgnoreCase)
    {
        "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS",
        "OUTER", "ON", "OPTION", "FOR", "INTO", "AS", "AND", "OR", "NOT", "IS", "IN", "LIKE", "BETWEEN", "WHEN", "THEN", "CASE", "OUTPUT",
        "VALUES", "OFFSET", "FETCH", "USING", "APPLY", "NULL", "COLLATE", "ASC", "DESC", "BY", "ALL", "DISTINCT", "TOP",
    };

    private readonly Session S;
    private readonly List<Tok> T;
    private readonly string Src;
    private int p;
    private Frame F;
    private Dictionary<string, object> B = new();
    private Dictionary<string, X> Subst;
    private Dictionary<string, X> RowSubst;
    private string RowAlias;
    private bool OutputMode;
    public bool Live = true;

    public Parser(Session session, string sql, Frame frame, int start = 0)
    {
        S = session;
        Src = sql;
        T = Lexer.Tokenize(sql);
        F = frame;
        p = start;
    }

    private Tok Cur => T[p];

    private Tok Next(int k = 1) => T[Math.Min(p + k, T.Count - 1)];

    private bool Accept(string word)
    {
        if (Cur.Is(word))
        {
            p++;
            return true;
        }
        return false;
    }

    private bool AcceptOp(string op)
    {
        if (Cur.IsOp(op))
        {
            p++;
            return true;
        }
        return false;
    }

    private void Expect(string word)
    {
        if (!Accept(word))
            throw Syntax();
    }

    private void ExpectOp(string op)
    {
        if (!AcceptOp(op))
            throw Syntax();
    }

    private SqlServerError Syntax()
    {
        int from = Math.Max(0, Cur.Pos - 60);
        string near = Src.Substring(from, Math.Min(120, Src.Length - from)).Replace('\n', ' ').Replace('\r', ' ');
        // The message adds about 120 characters of the surrounding source text, which SQL Server's
        // own error 102 message does not include.
        return new SqlServerError(102, $"Incorrect syntax near '{(Cur.Kind == TK.End ? Next(-1) : Cur)}'. (stand-in, at: ...{near}...)");
    }

    private string Name()
    {
        if (!Cur.IsName)
            throw Syntax();
        return T[p++].Text;
    }

    /// <summary>A dotted name of up to four parts; "db..name" gives an empty schema part.</summary>
    private List<string> MultiName()
    {
        var parts = new List<string> { Name() };
        while (Cur.IsOp(".") && (Next().IsName || Next().IsOp(".") || Next().IsOp("*")))
        {
            if (Next().IsOp("*"))
                break;
            p++;
            parts.Add(Cur.IsOp(".") ? "" : Name());
        }
        return parts;
    }

    private static string Bracket(string name) => "[" + name + "]";

    private string Bind(object value)
    {
        string name = "@b" + B.Count;
        B[name] = value;
        return name;
    }

    private bool AtStatementEnd => Cur.Kind == TK.End || Cur.IsOp(";") || (Cur.Kind == TK.Ident && StmtStart.Contains(Cur.Text));

    // ---- queries ----

    /// <summary>[WITH ctes] core {UNION|EXCEPT|INTERSECT core} [ORDER BY] [OFFSET/FETCH].</summary>
    private Q Query(Scope outer, bool allowAssign = false)
    {
        var scope = new Scope { Parent = outer };
        string with = "";
        if (Accept("WITH"))
        {
            var parts = new List<string>();
            do
            {
                string name = Name();
                List<string> names = null;
                if (AcceptOp("("))
                {
                    names = new List<string>();
                    do
                    {
                        names.Add(Name());
                    }
                    while (AcceptOp(","));
                    ExpectOp(")");
                }
                Expect("AS");
                ExpectOp("(");
                var cte = Query(scope);
                ExpectOp(")");
                if (names != null && cte.Cols != null)
                    cte.Cols = cte.Cols.Select((c, i) => new Col(i < names.Count ? names[i] : c.Name, c.Type)).ToList();
                scope.Ctes[name] = cte;
                parts.Add(Bracket(name) + (names != null ? "(" + string.Join(", ", names.Select(Bracket)) + ")" : "") + " AS (" + cte.Sql + ")");
            }
            while (AcceptOp(","));
            with = "WITH " + string.Join(", ", parts) + " ";
        }
        var cores = new List<Q> { Core(scope, allowAssign) };
        var ops = new List<string>();
        while (Cur.Is("UNION") || Cur.Is("EXCEPT") || Cur.Is("INTERSECT"))
        {
            string op = T[p++].Text.ToUpperInvariant();
            if (Accept("ALL"))
                op += " ALL";
            ops.Add(op);
            cores.Add(Core(scope, false));
        }
        var sb = new StringBuilder(with);
        for (int i = 0; i < cores.Count; i++)
        {
            if (i > 0)
                sb.Append(' ').Append(ops[i - 1]).Append(' ');
            sb.Append(cores.Count > 1 && cores[i].Limit != null ? "SELECT * FROM (" + cores[i].Sql + " LIMIT " + cores[i].Limit + ")" : cores[i].Sql);
        }
        if (Cur.Is("ORDER") && Next().Is("BY"))
        {
            p += 2;
            var keys = new List<string>();
            do
            {
                keys.Add(Expr(cores[^1].Scope).Sql + (Cur.Is("ASC") || Cur.Is("DESC") ? " " + T[p++].Text : ""));
            }
            while (AcceptOp(","));
            sb.Append(" ORDER BY ").Append(string.Join(", ", keys));
        }
        string limit = cores.Count == 1 ? cores[0].Limit : null;
        // OFFSET is accepted here with or without an ORDER BY before it, whereas SQL Server
        // rejects an OFFSET clause that has no ORDER BY.
        if (Accept("OFFSET"))
        {
            string offset = Expr(scope).Sql;
            if (!Accept("ROWS"))
                Expect("ROW");
            limit = "-1";
            if (Accept("FETCH"))
            {
                if (!Accept("NEXT"))
                    Expect("FIRST");
                limit = Expr(scope).Sql;
                if (!Accept("ROWS"))
                    Expect("ROW");
                Expect("ONLY");
            }
            limit += " OFFSET " + offset;
        }
        if (limit != null)
            sb.Append(" LIMIT ").Append(limit);
        var cols = cores[0].Cols;
        if (cols != null && cores.Count > 1)
            cols = cols.Select((c, i) => new Col(c.Name, c.Type ?? cores.Skip(1).Select(k => k.Cols != null && i < k.Cols.Count ? k.Cols[i].Type : null).FirstOrDefault(t => t != null))).ToList();
        return new Q { Sql = sb.ToString(), Cols = cols, Assigns = cores[0].Assigns, Scope = cores[^1].Scope };
    }

    /// <summary>One SELECT: the FROM clause is read first, so that the select list knows its sources.</summary>
    private Q Core(Scope outer, bool allowAssign)
    {
        if (AcceptOp("("))
        {
            var inner = Query(outer, allowAssign);
            ExpectOp(")");
            return new Q { Sql = "SELECT * FROM (" + inner.Sql + ")", Cols = inner.Cols, Scope = inner.Scope };
        }
        Expect("SELECT");
        var scope = new Scope { Parent = outer };
        bool distinct = Accept("DISTINCT");
        Accept("ALL");
        string limit = null;
        if (Accept("TOP"))
        {
            if (AcceptOp("("))
            {
                limit = Expr(outer).Sql;
                ExpectOp(")");
            }
            else
                limit = Primary(outer).Sql;
            // PERCENT and WITH TIES after TOP are refused here as a syntax error, while SQL Server
            // accepts both.
            if (Cur.Is("PERCENT") || (Cur.Is("WITH") && Next().Is("TIES")))
                throw Syntax();
        }
        int itemsStart = p;
        SkipList();
        int itemsEnd = p;
        string from = null, where = null, groupBy = null, having = null;
        if (Accept("FROM"))
            from = FromList(scope);
        if (Accept("WHERE"))
            where = Expr(scope).Sql;
        if (Cur.Is("GROUP") && Next().Is("BY"))
        {
            p += 2;
            var keys = new List<string>();
            do
            {
                keys.Add(Expr(scope).Sql);
            }
            while (AcceptOp(","));
            groupBy = string.Join(", ", keys);
        }
        if (Accept("HAVING"))
            having = Expr(scope).Sql;
        int end = p;
        p = itemsStart;
        var items = new List<string>();
        var cols = new List<Col>();
        List<string> assigns = null;
        while (p < itemsEnd)
        {
            if (items.Count > 0)
                ExpectOp(",");
            if (Cur.IsOp("*") || (Cur.IsName && Next().IsOp(".") && Next(2).IsOp("*")))
            {
                string alias = Cur.IsOp("*") ? null : Cur.Text;
                p += alias == null ? 1 : 3;
                var sources = scope.Sources.Where(s => alias == null || s.Alias.Equals(alias, StringComparison.OrdinalIgnoreCase)).ToList();
                if (sources.Count == 0 && alias != null && Live)
                    throw new SqlServerError(4104, $"The multi-part identifier \"{alias}\" could not be bound.");
                if (cols == null || sources.Any(s => s.Cols == null))
                {
                    items.Add(alias == null ? "*" : Bracket(alias) + ".*");
                    cols = null;
                    continue;
                }
                foreach (var s in sources)
                {
                    foreach (var c in s.Cols)
                    {
                        items.Add(Bracket(s.Alias) + "." + Bracket(c.Name));
                        cols.Add(c);
                    }
                }
                continue;
            }
            string name = null;
            if (Cur.Kind == TK.Var && Next().IsOp("="))
            {
                if (!allowAssign)
                    throw Syntax();
                assigns ??= new List<string>();
                assigns.Add(Cur.Text);
                p += 2;
            }
            else if ((Cur.IsName || Cur.Kind == TK.Str) && Next().IsOp("="))
            {
                name = Cur.Text;
                p += 2;
            }
            var e = Expr(scope);
            if (p < itemsEnd && !Cur.IsOp(","))
            {
                Accept("AS");
                if (!Cur.IsName && Cur.Kind != TK.Str)
                    throw Syntax();
                name = T[p++].Text;
            }
            name ??= e.Name ?? "";
            items.Add(e.Sql + (name.Length > 0 ? " AS " + Bracket(name) : ""));
            cols?.Add(new Col(name, e.Type));
        }
        p = end;
        if (assigns != null && assigns.Count != items.Count)
            throw new SqlServerError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
        var sb = new StringBuilder("SELECT ");
        if (distinct)
            sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", items));
        if (from != null)
            sb.Append(" FROM ").Append(from);
        if (where != null)
            sb.Append(" WHERE ").Append(where);
        if (groupBy != null)
            sb.Append(" GROUP BY ").Append(groupBy);
        if (having != null)
            sb.Append(" HAVING ").Append(having);
        return new Q { Sql = sb.ToString(), Cols = cols, Assigns = assigns, Limit = limit, Scope = scope };
    }

    /// <summary>Moves past a select list: to the first clause keyword, statement start or closing parenthesis at depth 0.</summary>
    private void SkipList()
    {
        int depth = 0, cases = 0;
        while (Cur.Kind != TK.End)
        {
            if (Cur.IsOp("("))
                depth++;
            else if (Cur.IsOp(")"))
            {
                if (depth == 0)
                    return;
                depth--;
            }
            else if (depth == 0 && Cur.IsOp(";"))
                return;
            else if (Cur.Is("CASE"))
                cases++;
            else if (Cur.Is("END") && cases > 0)
                cases--;
            else if (depth == 0 && cases == 0 && Cur.Kind == TK.Ident && (StmtStart.Contains(Cur.Text) || Cur.Is("FROM") || Cur.Is("WHERE") || Cur.Is("GROUP")
                || Cur.Is("HAVING") || Cur.Is("ORDER") || Cur.Is("UNION") || Cur.Is("EXCEPT") || Cur.Is("INTERSECT") || Cur.Is("OPTION") || Cur.Is("INTO") || Cur.Is("FOR")))
            {
                return;
            }
            p++;
        }
    }

    private string FromList(Scope scope)
    {
        var sb = new StringBuilder(TableSource(scope));
        while (true)
        {
            if (AcceptOp(","))
            {
                sb.Append(", ").Append(TableSource(scope));
                continue;
            }
            string join;
            if (Accept("JOIN") || (Accept("INNER") && Accept("JOIN")))
                join = " INNER JOIN ";
            else if (Cur.Is("LEFT") || Cur.Is("RIGHT") || Cur.Is("FULL"))
            {
                join = " " + T[p++].Text.ToUpperInvariant() + " JOIN ";
                Accept("OUTER");
                Expect("JOIN");
            }
            else if (Cur.Is("CROSS") && Next().Is("JOIN"))
            {
                p += 2;
                sb.Append(" CROSS JOIN ").Append(TableSource(scope));
                continue;
            }
            else if ((Cur.Is("CROSS") || Cur.Is("OUTER")) && Next().Is("APPLY"))
                throw new SqlServerError(102, "Incorrect syntax near 'APPLY'. (stand-in: APPLY is not supported)");
            else
                return sb.ToString();
            sb.Append(join).Append(TableSource(scope));
            Expect("ON");
            sb.Append(" ON ").Append(Expr(scope).Sql);
        }
    }

    private string Alias()
    {
        Accept("AS");
        if (Cur.Kind == TK.QIdent || (Cur.Kind == TK.Ident && !Reserved.Contains(Cur.Text)) || (Cur.Kind == TK.Str && Next(-1).Is("AS")))
            return T[p++].Text;
        return null;
    }

    private string TableSource(Scope scope)
    {
        string sql;
        List<Col> cols;
        string alias;
        if (AcceptOp("("))
        {
            if (Accept("VALUES"))
            {
                var rows = new List<List<X>>();
                do
                {
                    ExpectOp("(");
                    var row = new List<X>();
                    do
                    {
                        row.Add(Expr(scope));
                    }
                    while (AcceptOp(","));
                    ExpectOp(")");
                    rows.Add(row);
                }
                while (AcceptOp(","));
                ExpectOp(")");
                alias = Alias() ?? throw Syntax();
                var names = ColumnNames();
                sql = "(" + string.Join(" UNION ALL ", rows.Select(r => "SELECT " + string.Join(", ", r.Select((x, i) => x.Sql + " AS " + Bracket(names[i]))))) + ")";
                cols = names.Select((n, i) => new Col(n, rows[0][i].Type)).ToList();
            }
            else
            {
                var q = Query(scope.Parent);
                ExpectOp(")");
                alias = Alias() ?? throw Syntax();
                cols = q.Cols;
                sql = "(" + q.Sql + ")";
                if (Cur.IsOp("(") && cols != null)
                {
                    var names = ColumnNames();
                    sql = "(SELECT " + string.Join(", ", names.Select((n, i) => Bracket(cols[i].Name) + " AS " + Bracket(n))) + " FROM " + sql + ")";
                    cols = names.Select((n, i) => new Col(n, cols[i].Type)).ToList();
                }
            }
        }
        else if (Cur.Kind == TK.Var)
        {
            var v = TableVar(T[p++].Text);
            alias = Alias() ?? v.Name;
            sql = "temp." + Bracket(v.Temp);
            cols = v.Table.Select(c => new Col(c.Name, Values.TypeOf(c.Type))).ToList();
        }
        else
        {
            var parts = MultiName();
            if (Cur.IsOp("("))
                (sql, cols) = FunctionSource(parts, scope);
            else
                (sql, cols) = TableRef(parts, scope);
            alias = Alias() ?? parts[^1];
        }
        // A table hint list such as WITH (NOLOCK) is skipped token by token and has no effect
        // here, unlike SQL Server, which applies the hints.
        if (Cur.Is("WITH") && Next().IsOp("("))
        {
            p++;
            while (!AcceptOp(")"))
                p++;
        }
        scope.Sources.Add(new Source { Alias = alias, Cols = cols });
        return sql + " AS " + Bracket(alias);
    }

    private List<string> ColumnNames()
    {
        var names = new List<string>();
        ExpectOp("(");
        do
        {
            names.Add(Name());
        }
        while (AcceptOp(","));
        ExpectOp(")");
        return names;
    }

    private Var TableVar(string name)
    {
        if (!F.Vars.TryGetValue(name, out var v) || v.Table == null)
            throw new SqlServerError(1087, $"Must declare the table variable \"{name}\".");
        return v;
    }

    /// <summary>A table, view, CTE or catalog view by name.</summary>
    private (string Sql, List<Col> Cols) TableRef(List<string> parts, Scope scope)
    {
        if (parts.Count == 1)
        {
            for (var s = scope; s != null; s = s.Parent)
            {
                if (s.Ctes.TryGetValue(parts[0], out var cte))
                    return (Bracket(parts[0]), cte.Cols);
            }
        }
        var sys = Catalog.SysView(parts);
        if (sys != null)
            return ("temp." + Bracket(sys.Value.Name), sys.Value.Cols);
        var (schema, name) = SplitName(parts);
        var obj = S.Find(schema, name);
        if (obj == null || obj.Type is not ("U" or "V"))
        {
            if (obj != null && obj.Type is "IF" or "TF")
                throw new SqlServerError(216, $"Parameters were not supplied for the function '{string.Join(".", parts)}'.");
            if (Live)
                throw new SqlServerError(208, $"Invalid object name '{string.Join(".", parts)}'.");
            return (S.Db(schema) + "." + Bracket(name), null);
        }
        if (obj.Type == "U")
            return (S.Db(obj.Schema) + "." + Bracket(obj.Name), obj.Table.Columns.Select(c => new Col(c.Name, Values.TypeOf(c.Type))).ToList());
        var view = new Parser(S, obj.Definition, new Frame(F.Out)) { B = B, Live = Live };
        view.Module();
        var q = view.Query(new Scope());
        return ("(" + q.Sql + ")", q.Cols);
    }

    private static (string Schema, string Name) SplitName(List<string> parts)
    {
        string schema = parts.Count > 1 && parts[^2].Length > 0 ? parts[^2] : "dbo";
        return (schema, parts[^1]);
    }

    /// <summary>A table-valued function in FROM: STRING_SPLIT, an inline function (inlined as a
    /// derived table) or a multi-statement function (run into a temporary table first).</summary>
    private (string Sql, List<Col> Cols) FunctionSource(List<string> parts, Scope scope)
    {
        var args = Args(scope);
        if (parts.Count == 1 && parts[0].Equals("STRING_SPLIT", StringComparison.OrdinalIgnoreCase) && args.Count == 2)
            return ("(SELECT value AS [value] FROM json_each(__split(" + args[0].Sql + ", " + args[1].Sql + ")))", new List<Col> { new("value", SqlType.NVarChar) });
        var (schema, name) = SplitName(parts);
        var obj = S.Find(schema, name);
        if ((obj == null || obj.Type is not ("IF" or "TF")) && !Live)
            return ("(SELECT NULL WHERE 0)", null);
        if (obj == null || obj.Type is not ("IF" or "TF"))
            throw new SqlServerError(208, $"Invalid object name '{string.Join(".", parts)}'.");
        var fn = new Parser(S, obj.Definition, new Frame(F.Out)) { B = B, Live = Live };
        var module = fn.Module();
        CheckArgCount(module, args.Count);
        if (obj.Type == "IF")
        {
            fn.Subst = new Dictionary<string, X>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < module.Params.Count; i++)
            {
                var prm = module.Params[i];
                string arg = args[i].Sql == "DEFAULT" ? Values.Literal(prm.Default) : args[i].Sql;
                fn.Subst[prm.Name] = new X("__cast(" + arg + ", '" + prm.Type + "')", Values.TypeOf(prm.Type));
            }
            fn.Expect("RETURN");
            bool paren = fn.AcceptOp("(");
            var q = fn.Query(new Scope());
            if (paren)
                fn.ExpectOp(")");
            return ("(" + q.Sql + ")", q.Cols);
        }
        var cols = module.Table.Select(c => new Col(c.Name, Values.TypeOf(c.Type))).ToList();
        if (!Live)
            return ("(SELECT " + string.Join(", ", cols.Select(c => "NULL AS " + Bracket(c.Name))) + " WHERE 0)", cols);
        var values = args.Count == 0 ? new object[0] : S.Query("SELECT " + string.Join(", ", args.Select(a => a.Sql == "DEFAULT" ? "NULL" : a.Sql)), B, out _)[0];
        for (int i = 0; i < values.Length; i++)
            values[i] = args[i].Sql == "DEFAULT" ? module.Params[i].Default : values[i];
        string temp = S.RunTableFunction(module, values, F.Out);
        return ("temp." + Bracket(temp), cols);
    }

    private static void CheckArgCount(Module module, int count)
    {
        if (count > module.Params.Count)
            throw new SqlServerError(8144, $"Procedure or function {module.Name} has too many arguments specified.");
        if (count < module.Params.Count)
            throw new SqlServerError(313, $"An insufficient number of arguments were supplied for the procedure or function {module.Name}.");
    }

    private List<X> Args(Scope scope)
    {
        var args = new List<X>();
        ExpectOp("(");
        if (!AcceptOp(")"))
        {
            do
            {
                args.Add(Accept("DEFAULT") ? new X("DEFAULT", null) : Expr(scope));
            }
            while (AcceptOp(","));
            ExpectOp(")");
        }
        return args;
    }

    // ---- expressions ----

    private X Expr(Scope sc)
    {
        var l = And(sc);
        while (Accept("OR"))
            l = new X("(" + l.Sql + " OR " + And(sc).Sql + ")", null);
        return l;
    }

    private X And(Scope sc)
    {
        var l = Not(sc);
        while (Accept("AND"))
            l = new X("(" + l.Sql + " AND " + Not(sc).Sql + ")", null);
        return l;
    }

    private X Not(Scope sc)
    {
        if (Accept("NOT"))
            return new X("(NOT " + Not(sc).Sql + ")", null);
        return Predicate(sc);
    }

    private X Predicate(Scope sc)
    {
        if (Cur.Is("EXISTS"))
        {
            p++;
            ExpectOp("(");
            var q = Query(sc);
            ExpectOp(")");
            return new X("EXISTS (" + q.Sql + ")", null);
        }
        var l = Additive(sc);
        if (Cur.Kind == TK.Op && Cur.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "!<" or "!>")
        {
            string op = T[p++].Text switch { "!=" => "<>", "!<" => ">=", "!>" => "<=", var o => o };
            var r = Additive(sc);
            return new X("(" + l.Sql + " " + op + " " + r.Sql + ")", null);
        }
        if (Accept("IS"))
        {
            bool isNot = Accept("NOT");
            Expect("NULL");
            return new X("(" + l.Sql + (isNot ? " IS NOT NULL)" : " IS NULL)"), null);
        }
        bool not = Cur.Is("NOT") && (Next().Is("IN") || Next().Is("LIKE") || Next().Is("BETWEEN"));
        if (not)
            p++;
        string neg = not ? " NOT" : "";
        if (Accept("IN"))
        {
            ExpectOp("(");
            string list;
            if (Cur.Is("SELECT") || Cur.Is("WITH"))
                list = Query(sc).Sql;
            else
            {
                var items = new List<string>();
                do
                {
                    items.Add(Expr(sc).Sql);
                }
                while (AcceptOp(","));
                list = string.Join(", ", items);
            }
            ExpectOp(")");
            return new X("(" + l.Sql + neg + " IN (" + list + "))", null);
        }
        if (Accept("LIKE"))
        {
            string sql = "(" + l.Sql + neg + " LIKE " + Additive(sc).Sql;
            if (Accept("ESCAPE"))
                sql += " ESCAPE " + Additive(sc).Sql;
            return new X(sql + ")", null);
        }
        if (Accept("BETWEEN"))
        {
            var a = Additive(sc);
            Expect("AND");
            var b = Additive(sc);
            return new X("(" + l.Sql + neg + " BETWEEN " + a.Sql + " AND " + b.Sql + ")", null);
        }
        if (not)
            throw Syntax();
        return l;
    }

    private X Additive(Scope sc)
    {
        var l = Multiplicative(sc);
        while (Cur.Kind == TK.Op && Cur.Text is "+" or "-" or "&" or "|" or "^")
        {
            string op = T[p++].Text;
            l = Combine(op, l, Multiplicative(sc));
        }
        return l;
    }

    /// <summary>A binary arithmetic operator; + concatenates strings (by type, or at run time when a type is unknown).</summary>
    private static X Combine(string op, X l, X r)
    {
        if (op == "+")
        {
            if (Values.IsString(l.Type) && Values.IsString(r.Type))
                return new X("(" + l.Sql + " || " + r.Sql + ")", SqlType.NVarChar);
            if (!Values.IsNumeric(l.Type) || !Values.IsNumeric(r.Type))
            {
                var t = Values.IsString(l.Type) ? r.Type ?? l.Type : Values.IsString(r.Type) ? l.Type ?? r.Type : Values.Promote(l.Type, r.Type);
                return new X("__add(" + l.Sql + ", " + r.Sql + ")", t);
            }
        }
        return new X("(" + l.Sql + " " + op + " " + r.Sql + ")", Values.Promote(l.Type, r.Type));
    }

    private X Multiplicative(Scope sc)
    {
        var l = Unary(sc);
        while (Cur.Kind == TK.Op && Cur.Text is "*" or "/" or "%")
        {
            string op = T[p++].Text;
            l = Combine(op, l, Unary(sc));
        }
        return l;
    }

    private X Unary(Scope sc)
    {
        if (AcceptOp("-"))
        {
            var e = Unary(sc);
            return e.Literal && e.Type != SqlType.NVarChar ? new X("-" + e.Sql, e.Type, null, true) : new X("(-" + e.Sql + ")", e.Type);
        }
        if (AcceptOp("+"))
            return Unary(sc);
        if (AcceptOp("~"))
            return new X("(~" + Unary(sc).Sql + ")", SqlType.Int);
        var x = Primary(sc);
        // The collation name after COLLATE is read and dropped, so it has no effect here, whereas
        // SQL Server compares and sorts by the named collation.
        if (Accept("COLLATE"))
            Name();
        return x;
    }

    private X Primary(Scope sc)
    {
        var t = Cur;
        switch (t.Kind)
        {
            case TK.Num:
                p++;
                if (t.Text.Contains('e') || t.Text.Contains('E'))
                    return new X(t.Text, SqlType.Float, null, true);
                if (t.Text.Contains('.'))
                    return new X(t.Text.StartsWith('.') ? "0" + t.Text : t.Text, SqlType.Decimal, null, true);
                return new X(t.Text, long.TryParse(t.Text, out long n) && n <= int.MaxValue ? SqlType.Int : SqlType.BigInt, null, true);
            case TK.Str:
                p++;
                return new X(Values.Literal(t.Text), SqlType.NVarChar, null, true);
            case TK.Hex:
                p++;
                return new X("X'" + (t.Text.Length % 2 == 1 ? "0" : "") + t.Text + "'", SqlType.VarBinary, null, true);
            case TK.Var:
                p++;
                return VarRef(t.Text);
            case TK.Global:
                p++;
                return Global(t.Text);
            case TK.Op when t.Text == "(":
                if (Next().Is("SELECT") || Next().Is("WITH"))
                {
                    p++;
                    var q = Query(sc);
                    ExpectOp(")");
                    return new X("(" + q.Sql + ")", q.Cols?.FirstOrDefault()?.Type);
                }
                p++;
                var e = Expr(sc);
                ExpectOp(")");
                return new X("(" + e.Sql + ")", e.Type, e.Name, e.Literal);
            case TK.Ident when t.Is("NULL"):
                p++;
                return new X("NULL", null, null, true);
            case TK.Ident when t.Is("CASE"):
                return Case(sc);
            case TK.Ident when (t.Is("CURRENT_TIMESTAMP") || t.Is("CURRENT_USER")) && !Next().IsOp("("):
                p++;
                // CURRENT_USER is always 'dbo' in this stub, while SQL Server gives the name of
                // the current database user.
                return t.Is("CURRENT_USER") ? new X("'dbo'", SqlType.NVarChar) : new X("__now()", SqlType.DateTime);
            case TK.Ident when t.Is("EXISTS"):
                return Predicate(sc);
            case TK.Ident or TK.QIdent when !(t.Kind == TK.Ident && Reserved.Contains(t.Text)) || Next().IsOp("("):
                var parts = MultiName();
                return Cur.IsOp("(") ? Function(parts, sc) : Column(parts, sc);
            default:
                throw Syntax();
        }
    }

    private X VarRef(string name)
    {
        if (Subst != null && Subst.TryGetValue(name, out var x))
            return x;
        if (!F.Vars.TryGetValue(name, out var v) || v.Table != null)
            throw new SqlServerError(137, $"Must declare the scalar variable \"{name}\".");
        return new X(Bind(v.Value), Values.TypeOf(v.Type));
    }

    private X Global(string name)
    {
        switch (name.ToUpperInvariant())
        {
            case "@@ROWCOUNT": return new X(S.RowCountValue.ToString(), SqlType.Int);
            case "@@IDENTITY": return new X(S.LastIdentity?.ToString() ?? "NULL", SqlType.Decimal);
            case "@@TRANCOUNT": return new X(S.TranCount.ToString(), SqlType.Int);
            // @@SPID is always 51 here, whereas SQL Server returns the id of the current session.
            case "@@SPID": return new X("51", SqlType.SmallInt);
            // These four always give 0 in this stub, while SQL Server reports the last statement's
            // error number, the SET options in force, the running module's object id and the
            // status of the last cursor fetch.
            case "@@ERROR":
            case "@@OPTIONS":
            case "@@PROCID":
            case "@@FETCH_STATUS": return new X("0", SqlType.Int);
            // @@DATEFIRST is fixed at 7 here, whereas SQL Server follows SET DATEFIRST and the
            // session language.
            case "@@DATEFIRST": return new X("7", SqlType.TinyInt);
            case "@@MAX_PRECISION": return new X("38", SqlType.TinyInt);
            case "@@VERSION": return new X("'SQL Server stand-in 16.0.1000 on SQLite " + S.SqliteVersion + "'", SqlType.NVarChar);
            // @@SERVERNAME is always 'localhost', whereas SQL Server returns the configured name
            // of the instance.
            case "@@SERVERNAME": return new X("'localhost'", SqlType.NVarChar);
            case "@@LANGUAGE": return new X("'us_english'", SqlType.NVarChar);
            default: throw new SqlServerError(137, $"Must declare the scalar variable \"{name}\".");
        }
    }

    private X Column(List<string> parts, Scope sc)
    {
        string col = parts[^1];
        if (RowAlias != null && parts.Count == 2 && parts[0].Equals(RowAlias, StringComparison.OrdinalIgnoreCase) && RowSubst.TryGetValue(col, out var row))
            return row with { Name = col };
        if (OutputMode && parts.Count == 2 && (parts[0].Equals("INSERTED", StringComparison.OrdinalIgnoreCase) || parts[0].Equals("DELETED", StringComparison.OrdinalIgnoreCase)))
            parts = new List<string> { col };
        SqlType? type = null;
        bool bound = parts.Count == 1;
        for (var s = sc; s != null && type == null; s = s.Parent)
        {
            foreach (var src in s.Sources)
            {
                if (parts.Count == 1 || src.Alias.Equals(parts[^2], StringComparison.OrdinalIgnoreCase))
                {
                    bound = true;
                    type ??= src.Cols?.FirstOrDefault(c => c.Name.Equals(col, StringComparison.OrdinalIgnoreCase))?.Type;
                }
            }
        }
        if (!bound && Live)
            throw new SqlServerError(4104, $"The multi-part identifier \"{string.Join(".", parts)}\" could not be bound.");
        string sql = parts.Count == 1 ? Bracket(col) : Bracket(parts[^2]) + "." + Bracket(col);
        return new X(sql, type, col);
    }

    private X Case(Scope sc)
    {
        Expect("CASE");
        var sb = new StringBuilder("CASE");
        if (!Cur.Is("WHEN"))
            sb.Append(' ').Append(Expr(sc).Sql);
        SqlType? type = null;
        while (Accept("WHEN"))
        {
            sb.Append(" WHEN ").Append(Expr(sc).Sql);
            Expect("THEN");
            var v = Expr(sc);
            type = Values.Promote(type, v.Type);
            sb.Append(" THEN ").Append(v.Sql);
        }
        if (Accept("ELSE"))
        {
            var v = Expr(sc);
            type = Values.Promote(type, v.Type);
            sb.Append(" ELSE ").Append(v.Sql);
        }
        Expect("END");
        return new X(sb.Append(" END").ToString(), type);
    }

    /// <summary>A type name such as int, nvarchar(max) or decimal(18, 2), written back lower-case.</summary>
    private string TypeName()
    {
        string name = Name().ToLowerInvariant();
        if (AcceptOp("("))
        {
            var args = new List<string>();
            do
            {
                args.Add(Cur.Is("MAX") ? "max" : Cur.Kind == TK.Num ? Cur.Text : throw Syntax());
                p++;
            }
            while (AcceptOp(","));
            ExpectOp(")");
            name += "(" + string.Join(",", args) + ")";
        }
        if (Values.TypeOf(name) == null)
            throw new SqlServerError(2715, $"Column, parameter, or variable #1: Cannot find data type {name}.");
        return name;
    }

    private X Cast(string type, X e, bool tryCast)
    {
        var t = Values.TypeOf(type);
        if (e.Sql == "NULL")
            return new X("NULL", t);
        if (!tryCast && e.Literal && e.Type is SqlType.Int && type is "int" or "bigint" or "bit")
            return new X(type == "bit" ? (e.Sql.Trim('-') == "0" ? "0" : "1") : e.Sql, t);
        return new X((tryCast ? "__try_cast(" : "__cast(") + e.Sql + ", '" + type + "')", t);
    }

    private X Function(List<string> parts, Scope sc)
    {
        if (parts.Count > 1)
            return ScalarUdf(parts, sc);
        string name = parts[0].ToUpperInvariant();
        switch (name)
        {
            case "CAST":
            case "TRY_CAST":
            {
                ExpectOp("(");
                var e = Expr(sc);
                Expect("AS");
                string type = TypeName();
                ExpectOp(")");
                return Cast(type, e, name == "TRY_CAST");
            }
            case "CONVERT":
            case "TRY_CONVERT":
            {
                ExpectOp("(");
                string type = TypeName();
                ExpectOp(",");
                var e = Expr(sc);
                // CONVERT's third argument, the style, is parsed and then discarded, so no
                // style-based formatting of dates or numbers happens, unlike SQL Server.
                if (AcceptOp(","))
                    Expr(sc);
                ExpectOp(")");
                return Cast(type, e, name == "TRY_CONVERT");
            }
            case "DATEADD":
            case "DATEDIFF":
            case "DATEPART":
            {
                ExpectOp("(");
                string part = Name().ToLowerInvariant();
                var args = new List<X>();
                while (AcceptOp(","))
                    args.Add(Expr(sc));
                ExpectOp(")");
                string sql = "__" + name.ToLowerInvariant() + "('" + part + "', " + string.Join(", ", args.Select(a => a.Sql)) + ")";
                return new X(sql, name == "DATEADD" ? args.Last().Type ?? SqlType.DateTime2 : SqlType.Int);
            }
            case "COUNT":
            case "COUNT_BIG":
            case "SUM":
            case "AVG":
            case "MIN":
            case "MAX":
            {
                ExpectOp("(");
                string distinct = Accept("DISTINCT") ? "DISTINCT " : "";
                Accept("ALL");
                X arg = AcceptOp("*") ? new X("*", null) : Expr(sc);
                ExpectOp(")");
                string sql = (name == "COUNT_BIG" ? "count" : name.ToLowerInvariant()) + "(" + distinct + arg.Sql + ")" + Over(sc);
                var type = name switch { "COUNT" => SqlType.Int, "COUNT_BIG" => SqlType.BigInt, _ => arg.Type };
                if (name == "AVG" && type is SqlType.Int or SqlType.BigInt or SqlType.SmallInt or SqlType.TinyInt)
                    sql = "CAST(" + sql + " AS INTEGER)";
                return new X(sql, type);
            }
            case "ROW_NUMBER":
            case "RANK":
            case "DENSE_RANK":
                ExpectOp("(");
                ExpectOp(")");
                return new X(name.ToLowerInvariant() + "()" + Over(sc), SqlType.BigInt);
        }
        var a = Args(sc);
        string A(int i) => i < a.Count ? a[i].Sql : "NULL";
        X Fn(string sql, SqlType? type, int min, int max)
        {
            if (a.Count < min || a.Count > max)
                throw new SqlServerError(174, $"The {name.ToLowerInvariant()} function requires {min} argument(s).");
            return new X(sql, type);
        }
        switch (name)
        {
            case "ISNULL": return Fn("ifnull(" + A(0) + ", " + A(1) + ")", a[0].Type ?? a[1].Type, 2, 2);
            case "COALESCE": return Fn("coalesce(" + string.Join(", ", a.Select(x => x.Sql)) + ")", a.Select(x => x.Type).Aggregate((SqlType?)null, Values.Promote), 2, 99);
            case "NULLIF": return Fn("nullif(" + A(0) + ", " + A(1) + ")", a[0].Type, 2, 2);
            case "IIF": return Fn("(CASE WHEN " + A(0) + " THEN " + A(1) + " ELSE " + A(2) + " END)", Values.Promote(a[1].Type, a[2].Type), 3, 3);
            case "LEN": return Fn("length(rtrim(__cast(" + A(0) + ", 'nvarchar(max)')))", SqlType.Int, 1, 1);
            // DATALENGTH is always twice the character length here, whereas SQL Server counts the
            // bytes of the value's actual type: a 5-character varchar gives 5 there but 10 here,
            // and an int gives 4 there.
            case "DATALENGTH": return Fn("(2 * length(" + A(0) + "))", SqlType.Int, 1, 1);
            case "SUBSTRING": return Fn("substr(" + A(0) + ", " + A(1) + ", " + A(2) + ")", SqlType.NVarChar, 3, 3);
            case "LEFT": return Fn("substr(" + A(0) + ", 1, " + A(1) + ")", SqlType.NVarChar, 2, 2);
            case "RIGHT": return Fn("(CASE WHEN " + A(1) + " <= 0 THEN '' ELSE substr(" + A(0) + ", -(" + A(1) + ")) END)", SqlType.NVarChar, 2, 2);
            case "LTRIM":
            case "RTRIM":
            case "TRIM":
            case "UPPER":
            case "LOWER":
            case "REVERSE":
                return Fn((name == "REVERSE" ? "__reverse" : name.ToLowerInvariant()) + "(" + A(0) + ")", SqlType.NVarChar, 1, 1);
            case "REPLACE": return Fn("__replace(" + A(0) + ", " + A(1) + ", " + A(2) + ")", SqlType.NVarChar, 3, 3);
            case "REPLICATE": return Fn("__replicate(" + A(0) + ", " + A(1) + ")", SqlType.NVarChar, 2, 2);
            case "CHARINDEX": return Fn("__charindex(" + A(0) + ", " + A(1) + ", " + A(2) + ")", SqlType.Int, 2, 3);
            case "CONCAT": return Fn("(" + string.Join(" || ", a.Select(x => "ifnull(" + x.Sql + ", '')")) + ")", SqlType.NVarChar, 2, 99);
            case "STRING_AGG": return Fn("group_concat(" + A(0) + ", " + A(1) + ")", SqlType.NVarChar, 2, 2);
            // QUOTENAME accepts a second argument but never reads it and always uses brackets,
            // while SQL Server quotes with the character given there.
            case "QUOTENAME": return Fn("('[' || replace(" + A(0) + ", ']', ']]') || ']')", SqlType.NVarChar, 1, 2);
            case "ABS": return Fn("abs(" + A(0) + ")", a[0].Type, 1, 1);
            case "SIGN": return Fn("sign(" + A(0) + ")", a[0].Type, 1, 1);
            case "ROUND":
                // ROUND accepts a third argument but never reads it, so a nonzero value does not
                // truncate as it does in SQL Server.
                return Fn(a.Count > 0 && a[0].Type is SqlType.Int or SqlType.BigInt ? "CAST(round(" + A(0) + ", " + A(1) + ") AS INTEGER)" : "round(" + A(0) + ", " + A(1) + ")", a[0].Type, 2, 3);
            case "FLOOR":
            case "CEILING":
                return Fn("__" + name.ToLowerInvariant() + "(" + A(0) + ")", a[0].Type, 1, 1);
            case "POWER": return Fn("__power(" + A(0) + ", " + A(1) + ")", a[0].Type, 2, 2);
            case "GETDATE":
            case "SYSDATETIME":
                return Fn("__now()", name == "GETDATE" ? SqlType.DateTime : SqlType.DateTime2, 0, 0);
            case "GETUTCDATE":
            case "SYSUTCDATETIME":
                return Fn("__utcnow()", name == "GETUTCDATE" ? SqlType.DateTime : SqlType.DateTime2, 0, 0);
            case "YEAR":
            case "MONTH":
            case "DAY":
                return Fn("__datepart('" + name.ToLowerInvariant() + "', " + A(0) + ")", SqlType.Int, 1, 1);
            case "NEWID": return Fn("__newid()", SqlType.UniqueIdentifier, 0, 0);
            case "SCOPE_IDENTITY": return Fn(S.LastIdentity?.ToString() ?? "NULL", SqlType.Decimal, 0, 0);
            // DB_NAME always returns the current database name and ignores any id argument, which
            // SQL Server would look up.
            case "DB_NAME": return Fn(Values.Literal(S.Database), SqlType.NVarChar, 0, 1);
            // DB_ID is always 5 here, with or without an argument, while SQL Server returns the
            // actual id of the current or named database.
            case "DB_ID": return Fn("5", SqlType.Int, 0, 1);
            // USER_NAME, SUSER_SNAME and SUSER_NAME give 'dbo' for any argument, as does
            // SCHEMA_NAME with none, whereas SQL Server looks up the given id or the current user,
            // login or default schema.
            case "USER_NAME":
            case "SUSER_SNAME":
            case "SUSER_NAME":
            case "SCHEMA_NAME" when a.Count == 0:
                return Fn("'dbo'", SqlType.NVarChar, 0, 1);
            case "SCHEMA_NAME": return Fn("(SELECT name FROM main.__standin_schemas WHERE schema_id = " + A(0) + ")", SqlType.NVarChar, 1, 1);
            case "SCHEMA_ID":
                return Fn(a.Count == 0 ? "1" : "(SELECT schema_id FROM main.__standin_schemas WHERE name = " + A(0) + ")", SqlType.Int, 0, 1);
            case "OBJECT_ID": return Fn(ObjectId(a), SqlType.Int, 1, 2);
            case "OBJECT_NAME": return Fn("(SELECT name FROM main.__standin_objects WHERE object_id = " + A(0) + ")", SqlType.NVarChar, 1, 2);
            case "SERVERPROPERTY":
                // Only three properties get fixed answers, and every other name gives NULL,
                // including properties that SQL Server would report a value for.
                string prop = a.Count == 1 && a[0].Literal ? a[0].Sql.Trim('\'').ToLowerInvariant() : "";
                return prop switch
                {
                    "engineedition" => Fn("3", SqlType.Int, 1, 1),
                    "productversion" => Fn("'16.0.1000.6'", SqlType.NVarChar, 1, 1),
                    "edition" => Fn("'Developer Edition (64-bit)'", SqlType.NVarChar, 1, 1),
                    _ => Fn("NULL", SqlType.NVarChar, 1, 1),
                };
            default:
                throw new SqlServerError(195, $"'{parts[0]}' is not a recognized built-in function name.");
        }
    }

    /// <summary>OBJECT_ID(name [, type]): the name is parsed here, and the catalog is asked in the query itself.</summary>
    private string ObjectId(List<X> args)
    {
        string objectName = args[0].Literal && args[0].Type == SqlType.NVarChar ? args[0].Sql[1..^1].Replace("''", "'")
            : B.TryGetValue(args[0].Sql, out var bound) ? Values.Text(bound) : null;
        // A name that is neither a string literal nor a single bound variable gives NULL here. For
        // example, OBJECT_ID(@a + @b) translates to __add(@b0, @b1), which is not a key of B, so
        // it yields NULL, whereas SQL Server evaluates the expression.
        if (objectName == null)
            return "NULL";
        var parts = new Parser(S, objectName, F).MultiName();
        var (schema, name) = SplitName(parts);
        string sql = "(SELECT o.object_id FROM main.__standin_objects o WHERE o.schema_name = " + Values.Literal(schema) + " AND o.name = " + Values.Literal(name);
        if (args.Count > 1)
            sql += " AND o.type = trim(" + args[1].Sql + ")";
        return sql + ")";
    }

    private string Over(Scope sc)
    {
        if (!Accept("OVER"))
            return "";
        ExpectOp("(");
        var sb = new StringBuilder(" OVER (");
        if (Accept("PARTITION"))
        {
            Expect("BY");
            var keys = new List<string>();
            do
            {
                keys.Add(Expr(sc).Sql);
            }
            while (AcceptOp(","));
            sb.Append("PARTITION BY ").Append(string.Join(", ", keys)).Append(' ');
        }
        if (Accept("ORDER"))
        {
            Expect("BY");
            var keys = new List<string>();
            do
            {
                string key = Expr(sc).Sql;
                if (Cur.Is("ASC") || Cur.Is("DESC"))
                    key += " " + T[p++].Text;
                keys.Add(key);
            }
            while (AcceptOp(","));
            sb.Append("ORDER BY ").Append(string.Join(", ", keys));
        }
        ExpectOp(")");
        return sb.Append(')').ToString();
    }

    /// <summary>dbo.f(args): a scalar function of the form BEGIN RETURN expr END, inlined with its arguments.</summary>
    private X ScalarUdf(List<string> parts, Scope sc)
    {
        var args = Args(sc);
        var (schema, name) = SplitName(parts);
        var obj = S.Find(schema, name);
        if ((obj == null || obj.Type != "FN") && !Live)
            return new X("NULL", null);
        if (obj == null || obj.Type != "FN")
            throw new SqlServerError(4121, $"Cannot find either column \"{parts[^2]}\" or the user-defined function or aggregate \"{string.Join(".", parts)}\", or the name is ambiguous.");
        var fn = new Parser(S, obj.Definition, new Frame(F.Out)) { B = B, Live = Live };
        var module = fn.Module();
        CheckArgCount(module, args.Count);
        fn.Subst = new Dictionary<string, X>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Count; i++)
        {
            var prm = module.Params[i];
            fn.Subst[prm.Name] = new X("__cast(" + (args[i].Sql == "DEFAULT" ? Values.Literal(prm.Default) : args[i].Sql) + ", '" + prm.Type + "')", Values.TypeOf(prm.Type));
        }
        fn.Expect("BEGIN");
        fn.Expect("RETURN");
        var body = fn.Expr(new Scope());
        fn.AcceptOp(";");
        // Only a body of the form BEGIN RETURN expression END can be used; any other body raises
        // error 50000, while SQL Server runs the whole function body.
        if (!fn.Cur.Is("END"))
            throw new SqlServerError(50000, $"The stand-in runs scalar function {name} only when its body is BEGIN RETURN <expression> END.");
        return new X("__cast(" + body.Sql + ", '" + module.Returns + "')", Values.TypeOf(module.Returns));
    }
}
