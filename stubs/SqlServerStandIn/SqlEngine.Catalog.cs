// Stand-in for SQL Server (not the real server): the catalog (tables, views, functions, procedures,
// schemas) and the DDL of the SQL engine, with SQL Server's checks and error numbers.
using System.Text.Json;

namespace SqlServerStandIn;

internal sealed class ColDef
{
    public string Name { get; set; }
    public string Type { get; set; }
    public bool Nullable { get; set; } = true;
    public bool Identity { get; set; }
    public string Default { get; set; }
}

internal sealed class FkDef
{
    public string Name { get; set; }
    public List<string> Columns { get; set; }
    public string RefSchema { get; set; }
    public string RefTable { get; set; }
    public List<string> RefColumns { get; set; }
    public string OnDelete { get; set; }
    public string Written { get; set; }
}

internal sealed class IndexDef
{
    public string Name { get; set; }
    public List<string> Columns { get; set; }
    public bool Unique { get; set; }
    public bool Constraint { get; set; }
    public string Filter { get; set; }
}

/// <summary>A table as SQL Server sees it; kept as JSON in the catalog, and the SQLite table is made from it.</summary>
internal sealed class TableDef
{
    public List<ColDef> Columns { get; set; } = new();
    public string PkName { get; set; }
    public List<string> PkColumns { get; set; }
    public List<FkDef> Fks { get; set; } = new();
    public List<IndexDef> Indexes { get; set; } = new();

    public TableDef Clone() => JsonSerializer.Deserialize<TableDef>(JsonSerializer.Serialize(this));

    public ColDef Column(string name) => Columns.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
}

/// <summary>A row of the catalog: a table (U), view (V), procedure (P), function (FN, IF, TF) or constraint (PK, F, UQ).</summary>
internal sealed class CatObj
{
    public long Id;
    public string Schema;
    public string Name;
    public string Type;
    public string Definition;
    public TableDef Table;
}

internal static class Catalog
{
    private static readonly Dictionary<string, List<Col>> SysCols = SysViews("").ToDictionary(v => v.Name, v => v.Cols, StringComparer.OrdinalIgnoreCase);

    private static List<Col> Cols(string spec)
    {
        return spec.Split(',').Select(c => c.Trim().Split(' ')).Select(c => new Col(c[0], Values.TypeOf(c[1]))).ToList();
    }

    /// <summary>The catalog views, as TEMP views over the catalog tables of the main file.</summary>
    public static IEnumerable<(string Name, string Sql, List<Col> Cols)> SysViews(string database)
    {
        const string objects = "SELECT o.object_id, o.name, s.schema_id, ifnull(o.parent_id, 0) AS parent_object_id, o.type, "
            + "CASE o.type WHEN 'U' THEN 'USER_TABLE' WHEN 'V' THEN 'VIEW' WHEN 'P' THEN 'SQL_STORED_PROCEDURE' WHEN 'FN' THEN 'SQL_SCALAR_FUNCTION' "
            + "WHEN 'IF' THEN 'SQL_INLINE_TABLE_VALUED_FUNCTION' WHEN 'TF' THEN 'SQL_TABLE_VALUED_FUNCTION' WHEN 'PK' THEN 'PRIMARY_KEY_CONSTRAINT' "
            + "WHEN 'F' THEN 'FOREIGN_KEY_CONSTRAINT' ELSE 'UNIQUE_CONSTRAINT' END AS type_desc, 0 AS is_ms_shipped, o.create_date, o.create_date AS modify_date, "
            + "NULL AS principal_id FROM main.__standin_objects o JOIN main.__standin_schemas s ON s.name = o.schema_name";
        const string objectCols = "object_id int, name sysname, schema_id int, parent_object_id int, type nchar, type_desc nvarchar, is_ms_shipped bit, create_date datetime, modify_date datetime, principal_id int";
        yield return ("sys.objects", objects, Cols(objectCols));
        yield return ("sys.tables", objects + " WHERE o.type = 'U'", Cols(objectCols));
        yield return ("sys.views", objects + " WHERE o.type = 'V'", Cols(objectCols));
        yield return ("sys.procedures", objects + " WHERE o.type = 'P'", Cols(objectCols));
        yield return ("sys.foreign_keys", objects + " WHERE o.type = 'F'", Cols(objectCols));
        yield return ("sysobjects", "SELECT o.name, o.object_id AS id, o.type AS xtype, o.type, s.schema_id AS uid, ifnull(o.parent_id, 0) AS parent_obj, o.create_date AS crdate "
            + "FROM main.__standin_objects o JOIN main.__standin_schemas s ON s.name = o.schema_name", Cols("name sysname, id int, xtype nchar, type nchar, uid smallint, parent_obj int, crdate datetime"));
        yield return ("sys.schemas", "SELECT name, schema_id, 1 AS principal_id FROM main.__standin_schemas", Cols("name sysname, schema_id int, principal_id int"));
        yield return ("sys.columns", "SELECT o.object_id, json_extract(j.value, '$.Name') AS name, j.key + 1 AS column_id, json_extract(j.value, '$.Nullable') AS is_nullable, "
            + "json_extract(j.value, '$.Identity') AS is_identity FROM main.__standin_objects o, json_each(o.definition, '$.Columns') j WHERE o.type = 'U'",
            Cols("object_id int, name sysname, column_id int, is_nullable bit, is_identity bit"));
        yield return ("sys.default_constraints", "SELECT NULL AS name, NULL AS object_id, NULL AS parent_object_id, NULL AS parent_column_id, NULL AS definition, NULL AS type WHERE 0",
            Cols("name sysname, object_id int, parent_object_id int, parent_column_id int, definition nvarchar, type nchar"));
        yield return ("sys.extended_properties", "SELECT NULL AS class, NULL AS class_desc, NULL AS major_id, NULL AS minor_id, NULL AS name, NULL AS value WHERE 0",
            Cols("class tinyint, class_desc nvarchar, major_id int, minor_id int, name sysname, value sql_variant"));
        yield return ("sys.databases", "SELECT " + Values.Literal(database) + " AS name, 5 AS database_id, 0 AS state", Cols("name sysname, database_id int, state tinyint"));
        yield return ("information_schema.tables", "SELECT " + Values.Literal(database) + " AS TABLE_CATALOG, schema_name AS TABLE_SCHEMA, name AS TABLE_NAME, "
            + "CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.__standin_objects WHERE type IN ('U', 'V')",
            Cols("TABLE_CATALOG nvarchar, TABLE_SCHEMA nvarchar, TABLE_NAME sysname, TABLE_TYPE varchar"));
    }

    public static (string Name, List<Col> Cols)? SysView(List<string> parts)
    {
        string key = parts.Count == 1 ? parts[0] : parts[^2] + "." + parts[^1];
        return SysCols.TryGetValue(key, out var c) ? (key.ToLowerInvariant(), c) : null;
    }

    public static string SqliteType(ColDef c)
    {
        var t = Values.TypeOf(c.Type);
        return Values.BaseName(c.Type) + (Values.IsString(t) || t == SqlType.UniqueIdentifier ? " COLLATE NOCASE" : "");
    }

    /// <summary>CREATE TABLE for SQLite: an IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT; keys are
    /// unique indexes (see Indexes), so that a key can change without a new table.</summary>
    public static string CreateSql(string db, string name, TableDef def)
    {
        var parts = new List<string>();
        foreach (var c in def.Columns)
        {
            parts.Add(c.Identity ? "[" + c.Name + "] INTEGER PRIMARY KEY AUTOINCREMENT"
                : "[" + c.Name + "] " + SqliteType(c) + (c.Nullable ? "" : " NOT NULL") + (c.Default != null ? " DEFAULT " + c.Default : ""));
        }
        foreach (var fk in def.Fks.Where(f => db.Equals(f.RefSchema.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? "main" : "[" + f.RefSchema + "]", StringComparison.OrdinalIgnoreCase)))
        {
            parts.Add("CONSTRAINT [" + fk.Name + "] FOREIGN KEY (" + string.Join(", ", fk.Columns.Select(c => "[" + c + "]")) + ") REFERENCES [" + fk.RefTable + "] ("
                + string.Join(", ", fk.RefColumns.Select(c => "[" + c + "]")) + ")" + (fk.OnDelete is "CASCADE" or "SET NULL" ? " ON DELETE " + fk.OnDelete : ""));
        }
        return "CREATE TABLE [" + name + "] (" + string.Join(", ", parts) + ")";
    }

    /// <summary>The SQLite indexes of a table: its primary key (unless the IDENTITY rowid is the key), unique constraints and indexes.</summary>
    public static List<IndexDef> Indexes(TableDef def)
    {
        var list = new List<IndexDef>(def.Indexes);
        var identity = def.Columns.FirstOrDefault(c => c.Identity);
        if (def.PkColumns != null && !(identity != null && def.PkColumns.Count == 1 && def.PkColumns[0].Equals(identity.Name, StringComparison.OrdinalIgnoreCase)))
            list.Add(new IndexDef { Name = def.PkName, Columns = def.PkColumns, Unique = true });
        return list;
    }

    public static string IndexSql(string db, string table, IndexDef ix)
    {
        return "CREATE " + (ix.Unique ? "UNIQUE " : "") + "INDEX " + db + ".[" + table + "$" + ix.Name + "] ON [" + table + "] ("
            + string.Join(", ", ix.Columns.Select(c => "[" + c + "]")) + ")" + (ix.Filter != null ? " WHERE " + ix.Filter : "");
    }
}

internal sealed partial class Session
{
    private static readonly JsonSerializerOptions Json = new();

    public CatObj Find(string schema, string name, bool constraints = false)
    {
        var rows = Query("SELECT object_id, schema_name, name, type, definition FROM main.__standin_objects WHERE schema_name = @s AND name = @n"
            + (constraints ? "" : " AND parent_id IS NULL"), new() { ["@s"] = schema ?? "dbo", ["@n"] = name }, out _);
        if (rows.Count == 0)
            return null;
        var r = rows[0];
        var obj = new CatObj { Id = (long)r[0], Schema = (string)r[1], Name = (string)r[2], Type = (string)r[3], Definition = (string)r[4] };
        if (obj.Type == "U")
            obj.Table = JsonSerializer.Deserialize<TableDef>(obj.Definition, Json);
        return obj;
    }

    public List<CatObj> Tables()
    {
        return Query("SELECT schema_name, name FROM main.__standin_objects WHERE type = 'U'", null, out _).Select(r => Find((string)r[0], (string)r[1])).ToList();
    }

    private bool SchemaExists(string schema)
    {
        return Query("SELECT 1 FROM main.__standin_schemas WHERE name = @n", new() { ["@n"] = schema }, out _).Count > 0;
    }

    private long Insert(string schema, string name, string type, long? parent, string definition)
    {
        NonQuery("INSERT INTO main.__standin_objects (schema_name, name, type, parent_id, definition, create_date) VALUES (@s, @n, @t, @p, @d, __now())",
            new() { ["@s"] = schema, ["@n"] = name, ["@t"] = type, ["@p"] = parent, ["@d"] = definition });
        return LastInsertRowId();
    }

    public void CreateSchema(string name)
    {
        Atomic(() =>
        {
            if (SchemaExists(name))
                throw new SqlServerError(2714, $"There is already an object named '{name}' in the database.");
            Attach(name);
            NonQuery("INSERT INTO main.__standin_schemas (name) VALUES (@n)", new() { ["@n"] = name });
        });
    }

    /// <summary>SQL Server's checks of a table definition (foreign keys, keys, names).</summary>
    private void Validate(string schema, string name, TableDef def, long? self)
    {
        foreach (var dup in def.Columns.GroupBy(c => c.Name, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1))
            throw new SqlServerError(2705, $"Column names in each table must be unique. Column name '{dup.Key}' in table '{name}' is specified more than once.");
        foreach (var c in (def.PkColumns ?? new()).Concat(def.Indexes.SelectMany(i => i.Columns)))
        {
            if (def.Column(c) == null)
                throw new SqlServerError(1911, $"Column name '{c}' does not exist in the target table or view.");
        }
        foreach (var fk in def.Fks)
        {
            bool toSelf = fk.RefSchema.Equals(schema, StringComparison.OrdinalIgnoreCase) && fk.RefTable.Equals(name, StringComparison.OrdinalIgnoreCase);
            var refDef = toSelf ? def : Find(fk.RefSchema, fk.RefTable)?.Table;
            if (refDef == null)
                throw new SqlServerError(1767, $"Foreign key '{fk.Name}' references invalid table '{fk.Written}'.");
            foreach (var c in fk.Columns)
            {
                if (def.Column(c) == null)
                    throw new SqlServerError(1769, $"Foreign key '{fk.Name}' references invalid column '{c}' in referencing table '{name}'.");
            }
            fk.RefColumns ??= refDef.PkColumns;
            bool keyMatch = fk.RefColumns != null && (Same(fk.RefColumns, refDef.PkColumns) || refDef.Indexes.Any(i => i.Unique && i.Filter == null && Same(i.Columns, fk.RefColumns)));
            if (!keyMatch)
                throw new SqlServerError(1776, $"There are no primary or candidate keys in the referenced table '{fk.Written}' that match the referencing column list in the foreign key '{fk.Name}'.");
            if (fk.OnDelete == "SET NULL" && fk.Columns.Any(c => !def.Column(c).Nullable))
                throw new SqlServerError(1761, $"Cannot create the foreign key \"{fk.Name}\" with the SET NULL referential action, because one or more referencing columns are not nullable.");
        }
        var names = def.Fks.Select(f => f.Name).Concat(def.Indexes.Where(i => i.Constraint).Select(i => i.Name)).Append(def.PkName).Where(n => n != null).ToList();
        foreach (var n in names)
        {
            var other = Find(schema, n, true);
            if ((other != null && (self == null || Query("SELECT 1 FROM main.__standin_objects WHERE object_id = @i AND parent_id = @p", new() { ["@i"] = other.Id, ["@p"] = self }, out _).Count == 0))
                || names.Count(x => x.Equals(n, StringComparison.OrdinalIgnoreCase)) > 1)
            {
                throw new SqlServerError(2714, $"There is already an object named '{n}' in the database.");
            }
        }
        foreach (var dup in def.Indexes.GroupBy(i => i.Name, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1))
            throw new SqlServerError(1913, $"The operation failed because an index or statistics with name '{dup.Key}' already exists on table '{schema}.{name}'.");
    }

    private static bool Same(List<string> a, List<string> b)
    {
        return a != null && b != null && a.Count == b.Count && !a.Except(b, StringComparer.OrdinalIgnoreCase).Any();
    }

    private void WriteConstraints(long id, string schema, TableDef def)
    {
        NonQuery("DELETE FROM main.__standin_objects WHERE parent_id = @p", new() { ["@p"] = id });
        if (def.PkName != null)
            Insert(schema, def.PkName, "PK", id, null);
        foreach (var fk in def.Fks)
            Insert(schema, fk.Name, "F", id, null);
        foreach (var ix in def.Indexes.Where(i => i.Constraint))
            Insert(schema, ix.Name, "UQ", id, null);
    }

    public void CreateTable(string schema, string name, TableDef def)
    {
        Atomic(() =>
        {
            if (!SchemaExists(schema))
                throw new SqlServerError(2760, $"The specified schema name \"{schema}\" either does not exist or you do not have permission to use it.");
            if (Find(schema, name, true) != null)
                throw new SqlServerError(2714, $"There is already an object named '{name}' in the database.");
            foreach (var c in def.Columns.Where(c => def.PkColumns != null && def.PkColumns.Contains(c.Name, StringComparer.OrdinalIgnoreCase)))
                c.Nullable = false;
            Validate(schema, name, def, null);
            NonQuery(Catalog.CreateSql(Db(schema), name, def).Replace("CREATE TABLE ", "CREATE TABLE " + Db(schema) + "."), null);
            foreach (var ix in Catalog.Indexes(def))
                NonQuery(Catalog.IndexSql(Db(schema), name, ix), null);
            long id = Insert(schema, name, "U", null, JsonSerializer.Serialize(def, Json));
            WriteConstraints(id, schema, def);
        });
    }

    /// <summary>Gives a table a new definition. SQLite's own ALTER TABLE runs for added, dropped and renamed
    /// columns (natives); the rest (types, nullability, defaults, foreign keys) is a new CREATE TABLE text
    /// for the same stored rows, which are then checked as SQL Server checks them.</summary>
    public void ReplaceTable(CatObj obj, TableDef def, List<string> natives = null, Dictionary<string, string> renames = null)
    {
        Atomic(() =>
        {
            foreach (var c in def.Columns.Where(c => def.PkColumns != null && def.PkColumns.Contains(c.Name, StringComparer.OrdinalIgnoreCase)))
                c.Nullable = false;
            Validate(obj.Schema, obj.Name, def, obj.Id);
            string db = Db(obj.Schema);
            string table = db + ".[" + obj.Name + "]";
            foreach (var ix in Catalog.Indexes(obj.Table))
                NonQuery("DROP INDEX IF EXISTS " + db + ".[" + obj.Name + "$" + ix.Name + "]", null);
            foreach (var sql in natives ?? new())
                NonQuery(sql, null);
            string text = Catalog.CreateSql(db, obj.Name, def);
            var binds = new Dictionary<string, object> { ["@n"] = obj.Name, ["@s"] = text };
            if (!text.Equals(Query("SELECT sql FROM " + db + ".sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE", binds, out _)[0][0]))
            {
                long version = (long)Query("PRAGMA " + db + ".schema_version", null, out _)[0][0];
                NonQuery("PRAGMA writable_schema = ON", null);
                try
                {
                    NonQuery("UPDATE " + db + ".sqlite_master SET sql = @s WHERE type = 'table' AND name = @n COLLATE NOCASE", binds);
                    NonQuery("PRAGMA " + db + ".schema_version = " + (version + 1), null);
                }
                finally
                {
                    NonQuery("PRAGMA writable_schema = OFF", null);
                }
            }
            Verb = "UPDATE";
            TargetDisplay = obj.Schema + "." + obj.Name;
            foreach (var c in def.Columns)
            {
                var old = obj.Table.Column(renames != null && renames.TryGetValue(c.Name, out var o) ? o : c.Name);
                if (!c.Nullable && (old == null || old.Nullable) && Query("SELECT 1 FROM " + table + " WHERE [" + c.Name + "] IS NULL LIMIT 1", null, out _).Count > 0)
                    throw new SqlServerError(515, $"Cannot insert the value NULL into column '{c.Name}', table '{Database}.{TargetDisplay}'; column does not allow nulls. UPDATE fails.");
                if (old == null && c.Default != null || old != null && !old.Type.Equals(c.Type, StringComparison.OrdinalIgnoreCase))
                    NonQuery("UPDATE " + table + " SET [" + c.Name + "] = __store([" + c.Name + "], '" + c.Type + "', " + Values.Literal(Database + "." + TargetDisplay + "|" + c.Name) + ")", null);
            }
            foreach (var ix in Catalog.Indexes(def))
                NonQuery(Catalog.IndexSql(db, obj.Name, ix), null);
            foreach (var fk in def.Fks)
            {
                string match = string.Join(" AND ", fk.Columns.Select((c, i) => "p.[" + fk.RefColumns[i] + "] = c.[" + c + "]"));
                if (Query("SELECT 1 FROM " + table + " c WHERE " + string.Join(" AND ", fk.Columns.Select(c => "c.[" + c + "] IS NOT NULL"))
                    + " AND NOT EXISTS (SELECT 1 FROM " + Db(fk.RefSchema) + ".[" + fk.RefTable + "] p WHERE " + match + ") LIMIT 1", null, out _).Count > 0)
                {
                    throw new SqlServerError(547, $"The ALTER TABLE statement conflicted with the FOREIGN KEY constraint \"{fk.Name}\". The conflict occurred in database \"{Database}\", table \"{fk.RefSchema}.{fk.RefTable}\".");
                }
            }
            NonQuery("UPDATE main.__standin_objects SET definition = @d WHERE object_id = @i", new() { ["@d"] = JsonSerializer.Serialize(def, Json), ["@i"] = obj.Id });
            WriteConstraints(obj.Id, obj.Schema, def);
        });
    }

    /// <summary>DROP TABLE/VIEW/FUNCTION/PROCEDURE/SCHEMA of one name (kind as written, upper-case).</summary>
    public void Drop(string kind, List<string> parts, bool ifExists)
    {
        string schema = parts.Count > 1 && parts[^2].Length > 0 ? parts[^2] : "dbo";
        string name = parts[^1];
        string written = string.Join(".", parts);
        string word = kind == "PROC" ? "procedure" : kind.ToLowerInvariant();
        Atomic(() =>
        {
            if (kind == "SCHEMA")
            {
                if (!SchemaExists(name))
                {
                    if (!ifExists)
                        throw new SqlServerError(3701, $"Cannot drop the schema '{name}', because it does not exist or you do not have permission.");
                    return;
                }
                var used = Query("SELECT name FROM main.__standin_objects WHERE schema_name = @s", new() { ["@s"] = name }, out _);
                if (used.Count > 0)
                    throw new SqlServerError(3729, $"Cannot drop schema '{name}' because it is being referenced by object '{used[0][0]}'.");
                NonQuery("DELETE FROM main.__standin_schemas WHERE name = @s", new() { ["@s"] = name });
                return;
            }
            var obj = Find(schema, name);
            string types = kind switch { "TABLE" => "U", "VIEW" => "V", "FUNCTION" => "FN IF TF", _ => "P" };
            if (obj == null || !types.Split(' ').Contains(obj.Type))
            {
                if (!ifExists)
                    throw new SqlServerError(3701, $"Cannot drop the {word} '{written}', because it does not exist or you do not have permission.");
                return;
            }
            if (obj.Type == "U")
            {
                var referencing = Tables().FirstOrDefault(t => t.Id != obj.Id && t.Table.Fks.Any(f => f.RefSchema.Equals(obj.Schema, StringComparison.OrdinalIgnoreCase) && f.RefTable.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)));
                if (referencing != null)
                    throw new SqlServerError(3726, $"Could not drop object '{written}' because it is referenced by a FOREIGN KEY constraint.");
                NonQuery("DROP TABLE " + Db(obj.Schema) + ".[" + obj.Name + "]", null);
            }
            NonQuery("DELETE FROM main.__standin_objects WHERE object_id = @i OR parent_id = @i", new() { ["@i"] = obj.Id });
        });
    }

    /// <summary>Stores a view, function or procedure (its definition text is run at each use).</summary>
    public void SaveModule(Module m, string verb, bool orAlter)
    {
        Atomic(() =>
        {
            if (!SchemaExists(m.Schema))
                throw new SqlServerError(2760, $"The specified schema name \"{m.Schema}\" either does not exist or you do not have permission to use it.");
            var existing = Find(m.Schema, m.Name, true);
            if (existing != null && verb == "CREATE" && !orAlter)
                throw new SqlServerError(2714, $"There is already an object named '{m.Name}' in the database.");
            if (existing == null && verb == "ALTER")
                throw new SqlServerError(208, $"Invalid object name '{m.Name}'.");
            if (existing != null && existing.Type != m.Kind && !(m.Kind.EndsWith('F') && existing.Type.EndsWith('F')))
                throw new SqlServerError(2010, $"Cannot perform alter on '{m.Name}' because it is an incompatible object type.");
            if (existing != null)
                NonQuery("UPDATE main.__standin_objects SET type = @t, definition = @d WHERE object_id = @i", new() { ["@t"] = m.Kind, ["@d"] = m.Definition, ["@i"] = existing.Id });
            else
                Insert(m.Schema, m.Name, m.Kind, null, m.Definition);
        });
    }

    public void SetIdentityInsert(List<string> parts, bool on)
    {
        var obj = Find(parts.Count > 1 ? parts[^2] : "dbo", parts[^1]);
        if (obj == null || obj.Type != "U")
            throw new SqlServerError(208, $"Invalid object name '{string.Join(".", parts)}'.");
        if (!obj.Table.Columns.Any(c => c.Identity))
            throw new SqlServerError(8106, $"Table '{string.Join(".", parts)}' does not have the identity property. Cannot perform SET operation.");
        if (on && IdentityInsertTableId != 0 && IdentityInsertTableId != obj.Id)
            throw new SqlServerError(8107, $"IDENTITY_INSERT is already ON for another table. Cannot perform SET operation for table '{string.Join(".", parts)}'.");
        IdentityInsertTableId = on ? obj.Id : IdentityInsertTableId == obj.Id ? 0 : IdentityInsertTableId;
    }

    /// <summary>sp_rename of a column, index or table.</summary>
    public void Rename(string objectName, string newName, string type)
    {
        var parts = Lexer.Tokenize(objectName ?? "").Where(t => t.IsName).Select(t => t.Text).ToList();
        type = (type ?? "OBJECT").ToUpperInvariant();
        SqlServerError Ambiguous() => new(15248, $"Either the parameter @objname is ambiguous or the claimed @objtype ({type}) is wrong.");
        if (type is "COLUMN" or "INDEX")
        {
            var obj = parts.Count >= 2 ? Find(parts.Count > 2 ? parts[^3] : "dbo", parts[^2]) : null;
            if (obj?.Table == null)
                throw Ambiguous();
            var def = obj.Table.Clone();
            if (type == "INDEX")
            {
                var ix = def.Indexes.FirstOrDefault(i => i.Name.Equals(parts[^1], StringComparison.OrdinalIgnoreCase)) ?? throw Ambiguous();
                ix.Name = newName;
                ReplaceTable(obj, def);
                return;
            }
            var col = def.Column(parts[^1]) ?? throw Ambiguous();
            if (def.Column(newName) != null)
                throw new SqlServerError(15335, $"Error: The new name '{newName}' is already in use as a COLUMN name and would cause a duplicate that is not permitted.");
            string Swap(string c) => c.Equals(col.Name, StringComparison.OrdinalIgnoreCase) ? newName : c;
            def.PkColumns = def.PkColumns?.Select(Swap).ToList();
            def.Fks.ForEach(f => f.Columns = f.Columns.Select(Swap).ToList());
            def.Indexes.ForEach(i => i.Columns = i.Columns.Select(Swap).ToList());
            var renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { [newName] = col.Name };
            col.Name = newName;
            Atomic(() =>
            {
                ReplaceTable(obj, def, new List<string> { "ALTER TABLE " + Db(obj.Schema) + ".[" + obj.Name + "] RENAME COLUMN [" + renames[newName] + "] TO [" + newName + "]" }, renames);
                foreach (var t in Tables().Where(t => t.Table.Fks.Any(f => f.RefTable.Equals(obj.Name, StringComparison.OrdinalIgnoreCase) && f.RefSchema.Equals(obj.Schema, StringComparison.OrdinalIgnoreCase))))
                {
                    var other = t.Table.Clone();
                    other.Fks.Where(f => f.RefTable.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)).ToList().ForEach(f => f.RefColumns = f.RefColumns.Select(Swap).ToList());
                    ReplaceTable(t, other);
                }
            });
            return;
        }
        var target = parts.Count >= 1 ? Find(parts.Count > 1 ? parts[^2] : "dbo", parts[^1], true) : null;
        if (target == null)
            throw Ambiguous();
        if (Find(target.Schema, newName, true) != null)
            throw new SqlServerError(15335, $"Error: The new name '{newName}' is already in use as a object name and would cause a duplicate that is not permitted.");
        Atomic(() =>
        {
            if (target.Type == "U")
            {
                NonQuery("ALTER TABLE " + Db(target.Schema) + ".[" + target.Name + "] RENAME TO [" + newName + "]", null);
                foreach (var ix in Catalog.Indexes(target.Table))
                {
                    NonQuery("DROP INDEX " + Db(target.Schema) + ".[" + target.Name + "$" + ix.Name + "]", null);
                    NonQuery(Catalog.IndexSql(Db(target.Schema), newName, ix), null);
                }
                foreach (var t in Tables().Where(t => t.Table.Fks.Any(f => f.RefTable.Equals(target.Name, StringComparison.OrdinalIgnoreCase))))
                {
                    t.Table.Fks.Where(f => f.RefTable.Equals(target.Name, StringComparison.OrdinalIgnoreCase)).ToList().ForEach(f => f.RefTable = newName);
                    NonQuery("UPDATE main.__standin_objects SET definition = @d WHERE object_id = @i", new() { ["@d"] = JsonSerializer.Serialize(t.Table, Json), ["@i"] = t.Id });
                }
            }
            NonQuery("UPDATE main.__standin_objects SET name = @n WHERE object_id = @i", new() { ["@n"] = newName, ["@i"] = target.Id });
        });
    }

    /// <summary>Runs a multi-statement table-valued function into a temporary table; returns its name.</summary>
    public string RunTableFunction(Module module, object[] args, List<BatchResult> output)
    {
        var body = new Parser(this, module.Definition, new Frame(output));
        body.Module();
        for (int i = 0; i < args.Length; i++)
        {
            var prm = module.Params[i];
            body.Frame.Vars[prm.Name] = new Var { Name = prm.Name, Type = prm.Type, Value = Values.Coerce(args[i], prm.Type) };
        }
        var table = new Var { Name = module.ReturnVar, Table = module.Table, Temp = CreateTemp(module.Table) };
        body.Frame.Vars[module.ReturnVar] = table;
        try
        {
            body.RunBatch();
        }
        catch (ReturnSignal)
        {
        }
        return table.Temp;
    }
}

internal sealed partial class Parser
{
    public Frame Frame => F;

    private void Ddl(bool first)
    {
        int start = p;
        string verb = T[p++].Text.ToUpperInvariant();
        if (verb == "TRUNCATE")
        {
            Expect("TABLE");
            var target = DmlTarget();
            if (Live)
                RunDml("DELETE", target, "DELETE FROM " + target.Sql, null);
            return;
        }
        if (verb == "DROP")
        {
            Drop();
            return;
        }
        bool orAlter = verb == "CREATE" && Accept("OR");
        if (orAlter)
            Expect("ALTER");
        string kind = Cur.Text.ToUpperInvariant();
        if (kind is "VIEW" or "PROC" or "PROCEDURE" or "FUNCTION" or "SCHEMA" && !first)
            throw new SqlServerError(111, $"'{verb} {kind}' must be the first statement in a query batch.");
        switch (kind)
        {
            case "TABLE" when verb == "CREATE":
                CreateTable();
                break;
            case "TABLE":
                AlterTable();
                break;
            case "UNIQUE":
            case "INDEX":
            case "CLUSTERED":
            case "NONCLUSTERED":
                CreateIndex();
                break;
            case "SCHEMA":
                p++;
                string schema = Name();
                if (Accept("AUTHORIZATION"))
                    Name();
                if (Live)
                    S.CreateSchema(schema);
                break;
            case "DATABASE":
                p++;
                string database = Name();
                while (!AtStatementEnd)
                    p++;
                if (Live && verb == "CREATE")
                    S.CreateOrDropDatabase(database, true);
                break;
            case "VIEW":
            case "PROC":
            case "PROCEDURE":
            case "FUNCTION":
                CreateModule(start, verb, orAlter);
                break;
            default:
                throw Syntax();
        }
    }

    /// <summary>Reads the header of a CREATE/ALTER VIEW, FUNCTION or PROCEDURE; leaves the position at its body.</summary>
    internal Module Module()
    {
        var m = new Module { Definition = Src };
        if (Accept("CREATE") && Accept("OR"))
            Expect("ALTER");
        Accept("ALTER");
        string kind = Name().ToUpperInvariant();
        (m.Schema, m.Name) = SplitName(MultiName());
        if (kind == "VIEW")
        {
            m.Kind = "V";
            if (Cur.IsOp("("))
                ColumnNames();
        }
        else if (kind == "FUNCTION")
        {
            ExpectOp("(");
            Params(m);
            ExpectOp(")");
            Expect("RETURNS");
            if (Cur.Kind == TK.Var)
            {
                m.ReturnVar = T[p++].Text;
                Expect("TABLE");
                m.Table = ColumnDefs();
                m.Kind = "TF";
            }
            else if (Accept("TABLE"))
                m.Kind = "IF";
            else
            {
                m.Returns = TypeName();
                m.Kind = "FN";
            }
        }
        else
        {
            m.Kind = "P";
            bool paren = AcceptOp("(");
            Params(m);
            if (paren)
                ExpectOp(")");
        }
        if (Accept("WITH"))
        {
            do
            {
                if (Name().Equals("EXECUTE", StringComparison.OrdinalIgnoreCase))
                {
                    Expect("AS");
                    p++;
                }
            }
            while (AcceptOp(","));
        }
        if (!Accept("AS") && m.Kind is not ("FN" or "TF"))
            throw Syntax();
        m.Body = p;
        return m;
    }

    private void Params(Module m)
    {
        while (Cur.Kind == TK.Var)
        {
            var prm = new ParamDef { Name = T[p++].Text };
            Accept("AS");
            prm.Type = TypeName();
            Accept("VARYING");
            if (AcceptOp("="))
            {
                prm.HasDefault = true;
                bool negative = AcceptOp("-");
                var t = T[p++];
                prm.Default = t.Is("NULL") ? null : t.Kind == TK.Num ? Values.Coerce((negative ? "-" : "") + t.Text, t.Text.Contains('.') ? "float" : "bigint") : t.Text;
            }
            if (!Accept("OUTPUT"))
                Accept("OUT");
            Accept("READONLY");
            m.Params.Add(prm);
            AcceptOp(",");
        }
    }

    /// <summary>CREATE VIEW/FUNCTION/PROCEDURE: checks the body as SQL Server does at creation, then stores the text.</summary>
    private void CreateModule(int start, string verb, bool orAlter)
    {
        p = start;
        var m = Module();
        m.Definition = Src.Substring(T[start].Pos);
        if (m.Kind is "V" or "IF")
        {
            Subst = m.Params.ToDictionary(x => x.Name, x => new X("__cast(NULL, '" + x.Type + "')", Values.TypeOf(x.Type)), StringComparer.OrdinalIgnoreCase);
            if (m.Kind == "IF")
                Expect("RETURN");
            bool paren = m.Kind == "IF" && AcceptOp("(");
            var q = Query(new Scope());
            if (paren)
                ExpectOp(")");
            if (Live)
                S.Query("SELECT * FROM (" + q.Sql + ") LIMIT 0", B, out _);
            Subst = null;
        }
        else
        {
            bool outer = Live;
            Live = false;
            foreach (var prm in m.Params)
                F.Vars[prm.Name] = new Var { Name = prm.Name, Type = prm.Type };
            if (m.ReturnVar != null)
                F.Vars[m.ReturnVar] = new Var { Name = m.ReturnVar, Table = m.Table, Temp = "none" };
            while (Cur.Kind != TK.End)
            {
                if (!AcceptOp(";"))
                    Statement();
            }
            Live = outer;
        }
        AcceptOp(";");
        if (Cur.Kind != TK.End)
            throw Syntax();
        if (Live)
            S.SaveModule(m, verb, orAlter);
    }

    /// <summary>A column list with types: of CREATE TABLE, a table variable or a table function.</summary>
    private List<ColDef> ColumnDefs()
    {
        var def = new TableDef();
        ExpectOp("(");
        do
        {
            TableElement(def, "");
        }
        while (AcceptOp(","));
        ExpectOp(")");
        return def.Columns;
    }

    private void CreateTable()
    {
        Expect("TABLE");
        var parts = MultiName();
        var (schema, name) = SplitName(parts);
        var def = new TableDef();
        ExpectOp("(");
        do
        {
            TableElement(def, name);
        }
        while (AcceptOp(","));
        ExpectOp(")");
        if (Live)
            S.CreateTable(schema, name, def);
    }

    /// <summary>A column definition or a table constraint, added to the definition.</summary>
    private void TableElement(TableDef def, string table)
    {
        string constraint = Accept("CONSTRAINT") ? Name() : null;
        if (Cur.Is("PRIMARY") || Cur.Is("FOREIGN") || Cur.Is("UNIQUE") || Cur.Is("CHECK") || Cur.Is("DEFAULT"))
        {
            Constraint(def, table, constraint, null);
            return;
        }
        var col = new ColDef { Name = Name(), Type = TypeName() };
        def.Columns.Add(col);
        while (true)
        {
            if (Accept("NULL"))
                col.Nullable = true;
            else if (Cur.Is("NOT") && Next().Is("NULL"))
            {
                p += 2;
                col.Nullable = false;
            }
            else if (Accept("IDENTITY"))
            {
                col.Identity = true;
                col.Nullable = false;
                if (AcceptOp("("))
                {
                    while (!AcceptOp(")"))
                        p++;
                }
            }
            else if (Accept("COLLATE"))
                Name();
            else if (Cur.Is("CONSTRAINT") || Cur.Is("PRIMARY") || Cur.Is("UNIQUE") || Cur.Is("DEFAULT") || Cur.Is("REFERENCES") || Cur.Is("CHECK"))
            {
                string name = Accept("CONSTRAINT") ? Name() : null;
                Constraint(def, table, name, col);
            }
            else
                return;
        }
    }

    private void Constraint(TableDef def, string table, string name, ColDef col)
    {
        if (Accept("PRIMARY"))
        {
            Expect("KEY");
            if (def.PkColumns != null && Live)
                throw new SqlServerError(8110, $"Cannot add multiple PRIMARY KEY constraints to table '{table}'.");
            def.PkName = name ?? "PK__" + table;
            def.PkColumns = col != null ? new List<string> { col.Name } : IndexColumns();
        }
        else if (Accept("UNIQUE"))
        {
            var cols = col != null ? new List<string> { col.Name } : IndexColumns();
            def.Indexes.Add(new IndexDef { Name = name ?? "UQ__" + table + "__" + string.Join("_", cols), Columns = cols, Unique = true, Constraint = true });
        }
        else if (Accept("CHECK"))
        {
            ExpectOp("(");
            Expr(new Scope());
            ExpectOp(")");
        }
        else if (Accept("DEFAULT"))
        {
            int bindCount = B.Count;
            var e = Unary(new Scope());
            if (B.Count != bindCount)
                throw new SqlServerError(128, "The name is not permitted in this context. Valid expressions are constants, constant expressions, and (in some contexts) variables. Column names are not permitted.");
            if (col == null)
            {
                Expect("FOR");
                col = def.Column(Name()) ?? throw new SqlServerError(1752, "Column in table for DEFAULT is not valid.");
            }
            col.Default = "(" + e.Sql + ")";
        }
        else
        {
            var cols = col != null ? new List<string> { col.Name } : null;
            if (Accept("FOREIGN"))
            {
                Expect("KEY");
                cols = IndexColumns();
            }
            Expect("REFERENCES");
            var parts = MultiName();
            var fk = new FkDef { Name = name ?? "FK__" + table + "__" + string.Join("_", cols), Columns = cols, RefSchema = SplitName(parts).Schema, RefTable = parts[^1], Written = string.Join(".", parts) };
            if (Cur.IsOp("("))
                fk.RefColumns = IndexColumns();
            fk.OnDelete = "NO ACTION";
            while (Accept("ON"))
            {
                bool delete = Accept("DELETE");
                if (!delete)
                    Expect("UPDATE");
                string action = Accept("CASCADE") ? "CASCADE" : Accept("NO") && Accept("ACTION") ? "NO ACTION" : Accept("SET") ? "SET " + Name().ToUpperInvariant() : throw Syntax();
                if (delete)
                    fk.OnDelete = action;
            }
            def.Fks.Add(fk);
        }
    }

    private List<string> IndexColumns()
    {
        Accept("CLUSTERED");
        Accept("NONCLUSTERED");
        var cols = new List<string>();
        ExpectOp("(");
        do
        {
            cols.Add(Name());
            if (!Accept("ASC"))
                Accept("DESC");
        }
        while (AcceptOp(","));
        ExpectOp(")");
        return cols;
    }

    private CatObj AlterTarget(List<string> parts, int number)
    {
        var (schema, name) = SplitName(parts);
        var obj = S.Find(schema, name);
        if (obj?.Table == null)
            throw new SqlServerError(number, $"Cannot find the object \"{string.Join(".", parts)}\" because it does not exist or you do not have permissions.");
        return obj;
    }

    private void CreateIndex()
    {
        var ix = new IndexDef { Unique = Accept("UNIQUE") };
        if (!Accept("CLUSTERED"))
            Accept("NONCLUSTERED");
        Expect("INDEX");
        ix.Name = Name();
        Expect("ON");
        var parts = MultiName();
        ix.Columns = IndexColumns();
        if (Accept("INCLUDE"))
            IndexColumns();
        CatObj obj = Live ? AlterTarget(parts, 1088) : null;
        if (Accept("WHERE"))
        {
            var scope = new Scope();
            scope.Sources.Add(new Source { Alias = parts[^1], Cols = obj?.Table.Columns.Select(c => new Col(c.Name, Values.TypeOf(c.Type))).ToList() });
            ix.Filter = Expr(scope).Sql;
        }
        if (Accept("WITH"))
        {
            ExpectOp("(");
            while (!AcceptOp(")"))
                p++;
        }
        if (Live)
        {
            var def = obj.Table.Clone();
            if (def.Indexes.Any(i => i.Name.Equals(ix.Name, StringComparison.OrdinalIgnoreCase)))
                throw new SqlServerError(1913, $"The operation failed because an index or statistics with name '{ix.Name}' already exists on table '{obj.Schema}.{obj.Name}'.");
            def.Indexes.Add(ix);
            S.ReplaceTable(obj, def);
        }
    }

    private void AlterTable()
    {
        Expect("TABLE");
        var parts = MultiName();
        var obj = Live ? AlterTarget(parts, 4902) : null;
        var def = obj?.Table.Clone() ?? new TableDef();
        string table = parts[^1];
        if (Accept("ADD"))
        {
            var added = new List<ColDef>();
            do
            {
                int before = def.Columns.Count;
                TableElement(def, table);
                added.AddRange(def.Columns.Skip(before));
            }
            while (AcceptOp(","));
            if (!Live)
                return;
            foreach (var c in added.Where(c => !c.Nullable && c.Default == null && !c.Identity))
            {
                if (S.Query("SELECT 1 FROM " + S.Db(obj.Schema) + ".[" + obj.Name + "] LIMIT 1", null, out _).Count > 0)
                    throw new SqlServerError(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{c.Name}' cannot be added to non-empty table '{obj.Name}' because it does not satisfy these conditions.");
            }
            S.ReplaceTable(obj, def, added.Select(c => "ALTER TABLE " + S.Db(obj.Schema) + ".[" + obj.Name + "] ADD COLUMN [" + c.Name + "] " + Catalog.SqliteType(c)).ToList());
        }
        else if (Accept("ALTER"))
        {
            Expect("COLUMN");
            string name = Name();
            string type = TypeName();
            bool nullable = true;
            if (Accept("NULL"))
                nullable = true;
            else if (Accept("NOT"))
            {
                Expect("NULL");
                nullable = false;
            }
            if (!Live)
                return;
            var col = def.Column(name) ?? throw new SqlServerError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{name}' does not exist in table '{obj.Name}'.");
            col.Type = type;
            col.Nullable = nullable;
            S.Verb = "UPDATE";
            S.TargetDisplay = obj.Schema + "." + obj.Name;
            S.ReplaceTable(obj, def);
        }
        else if (Accept("DROP"))
        {
            bool column = Accept("COLUMN");
            if (!column)
                Accept("CONSTRAINT");
            bool ifExists = Cur.Is("IF") && Next().Is("EXISTS");
            if (ifExists)
                p += 2;
            var names = new List<string>();
            do
            {
                names.Add(Name());
            }
            while (AcceptOp(","));
            if (!Live)
                return;
            var natives = new List<string>();
            foreach (string name in names)
            {
                if (column)
                {
                    var col = def.Column(name);
                    if (col == null)
                    {
                        if (ifExists)
                            continue;
                        throw new SqlServerError(4924, $"ALTER TABLE DROP COLUMN failed because column '{name}' does not exist in table '{obj.Name}'.");
                    }
                    string dependent = def.PkColumns != null && def.PkColumns.Contains(name, StringComparer.OrdinalIgnoreCase) ? def.PkName
                        : def.Fks.FirstOrDefault(f => f.Columns.Contains(name, StringComparer.OrdinalIgnoreCase))?.Name
                        ?? def.Indexes.FirstOrDefault(i => i.Columns.Contains(name, StringComparer.OrdinalIgnoreCase))?.Name;
                    if (dependent != null)
                        throw new SqlServerError(5074, $"The object '{dependent}' is dependent on column '{name}'.");
                    def.Columns.Remove(col);
                    natives.Add("ALTER TABLE " + S.Db(obj.Schema) + ".[" + obj.Name + "] DROP COLUMN [" + col.Name + "]");
                    continue;
                }
                if (def.PkName != null && def.PkName.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    if (S.Tables().Any(t => t.Table.Fks.Any(f => f.RefTable.Equals(obj.Name, StringComparison.OrdinalIgnoreCase) && f.RefSchema.Equals(obj.Schema, StringComparison.OrdinalIgnoreCase) && t.Id != obj.Id)))
                        throw new SqlServerError(3725, $"The constraint '{name}' is being referenced by table '{obj.Name}', foreign key constraint. Could not drop constraint. See previous errors.");
                    def.PkName = null;
                    def.PkColumns = null;
                }
                else if (def.Fks.RemoveAll(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) == 0
                    && def.Indexes.RemoveAll(i => i.Constraint && i.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) == 0 && !ifExists)
                {
                    throw new SqlServerError(3728, $"'{name}' is not a constraint.");
                }
            }
            S.ReplaceTable(obj, def, natives);
        }
        else
            throw Syntax();
    }

    private void Drop()
    {
        string kind = Name().ToUpperInvariant();
        if (kind == "PROCEDURE")
            kind = "PROC";
        bool ifExists = Cur.Is("IF") && Next().Is("EXISTS");
        if (ifExists)
            p += 2;
        do
        {
            var parts = MultiName();
            if (kind == "DATABASE")
            {
                if (Live)
                    S.CreateOrDropDatabase(parts[^1], false);
            }
            else if (kind == "INDEX")
            {
                List<string> tableParts;
                if (Accept("ON"))
                    tableParts = MultiName();
                else
                {
                    tableParts = parts.Take(parts.Count - 1).ToList();
                    parts = parts.Skip(parts.Count - 1).ToList();
                }
                if (Live)
                {
                    var obj = AlterTarget(tableParts, 3701);
                    var def = obj.Table.Clone();
                    var ix = def.Indexes.FirstOrDefault(i => i.Name.Equals(parts[^1], StringComparison.OrdinalIgnoreCase));
                    if (ix == null && !ifExists)
                        throw new SqlServerError(3701, $"Cannot drop the index '{string.Join(".", tableParts)}.{parts[^1]}', because it does not exist or you do not have permission.");
                    if (ix != null && ix.Constraint)
                        throw new SqlServerError(3723, $"An explicit DROP INDEX is not allowed on index '{string.Join(".", tableParts)}.{ix.Name}'. It is being used for UNIQUE KEY constraint enforcement.");
                    if (ix != null)
                    {
                        def.Indexes.Remove(ix);
                        S.ReplaceTable(obj, def);
                    }
                }
            }
            else if (kind is "TABLE" or "VIEW" or "FUNCTION" or "PROC" or "SCHEMA")
            {
                if (Live)
                    S.Drop(kind, parts, ifExists);
            }
            else
                throw Syntax();
        }
        while (AcceptOp(","));
    }
}
