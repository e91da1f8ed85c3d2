// Stand-in for SQL Server (not the real server): SQL Server types and value conversion of the SQL engine.
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SqlServerStandIn;

/// <summary>Types and values: SQL Server type names, SQLite storage values and the conversions between them.</summary>
internal static class Values
{
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

    /// <summary>The base name of a type ("nvarchar(50)" gives "nvarchar").</summary>
    public static string BaseName(string type)
    {
        int i = type.IndexOf('(');
        return (i < 0 ? type : type.Substring(0, i)).Trim().ToLowerInvariant();
    }

    private static int[] Args(string type)
    {
        int i = type.IndexOf('(');
        if (i < 0)
            return Array.Empty<int>();
        return type.Substring(i + 1).TrimEnd(')').Split(',').Select(a => a.Trim().Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(a, Inv)).ToArray();
    }

    /// <summary>The SQL Server type a reader sees for a type name; null for an unknown name.</summary>
    public static SqlType? TypeOf(string type)
    {
        return BaseName(type) switch
        {
            "int" or "integer" => SqlType.Int,
            "bigint" => SqlType.BigInt,
            "smallint" => SqlType.SmallInt,
            "tinyint" => SqlType.TinyInt,
            "bit" => SqlType.Bit,
            "float" => SqlType.Float,
            "real" => SqlType.Real,
            "decimal" or "numeric" or "money" or "smallmoney" => SqlType.Decimal,
            "nvarchar" or "nchar" or "ntext" or "varchar" or "char" or "text" or "sysname" or "xml" or "sql_variant" or "time" => SqlType.NVarChar,
            "datetime2" or "datetimeoffset" => SqlType.DateTime2,
            "datetime" or "smalldatetime" => SqlType.DateTime,
            "date" => SqlType.Date,
            "uniqueidentifier" => SqlType.UniqueIdentifier,
            "varbinary" or "binary" or "image" or "rowversion" or "timestamp" => SqlType.VarBinary,
            _ => null,
        };
    }

    public static bool IsString(SqlType? t) => t == SqlType.NVarChar || t == SqlType.VarChar;

    public static bool IsNumeric(SqlType? t) => t is SqlType.Int or SqlType.BigInt or SqlType.SmallInt or SqlType.TinyInt or SqlType.Bit or SqlType.Float or SqlType.Real or SqlType.Decimal;

    /// <summary>The type of an arithmetic result, by SQL Server's type precedence.</summary>
    public static SqlType? Promote(SqlType? a, SqlType? b)
    {
        if (a == null || b == null)
            return a ?? b;
        SqlType[] order = { SqlType.DateTime2, SqlType.DateTime, SqlType.Date, SqlType.Float, SqlType.Real, SqlType.Decimal, SqlType.BigInt, SqlType.Int, SqlType.SmallInt, SqlType.TinyInt, SqlType.Bit, SqlType.UniqueIdentifier, SqlType.NVarChar, SqlType.VarChar, SqlType.VarBinary };
        return Array.IndexOf(order, a.Value) <= Array.IndexOf(order, b.Value) ? a : b;
    }

    /// <summary>A .NET value (parameter or C# result) as SQLite stores it.</summary>
    public static object ToSqlite(object v)
    {
        return v switch
        {
            null or DBNull => null,
            bool b => b ? 1L : 0L,
            byte or sbyte or short or ushort or int or uint or long => Convert.ToInt64(v, Inv),
            float or double => Convert.ToDouble(v, Inv),
            decimal d => (double)d,
            DateTime dt => dt.ToString(DateFormat, Inv),
            DateTimeOffset dto => dto.DateTime.ToString(DateFormat, Inv),
            TimeSpan ts => ts.ToString("c", Inv),
            Guid g => g.ToString("D").ToUpperInvariant(),
            char ch => ch.ToString(),
            _ => v,
        };
    }

    /// <summary>A SQLite value as the .NET value of a result column of the given type.</summary>
    public static object FromSqlite(object v, SqlType t)
    {
        if (v == null || v is DBNull)
            return null;
        switch (t)
        {
            case SqlType.Int: return (int)ToLong(v);
            case SqlType.BigInt: return ToLong(v);
            case SqlType.SmallInt: return (short)ToLong(v);
            case SqlType.TinyInt: return (byte)ToLong(v);
            case SqlType.Bit: return v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : ToDouble(v) != 0;
            case SqlType.Float: return ToDouble(v);
            case SqlType.Real: return (float)ToDouble(v);
            case SqlType.Decimal: return v is string ds ? decimal.Parse(ds, NumberStyles.Float, Inv) : v is double dd ? (decimal)dd : (decimal)ToLong(v);
            case SqlType.DateTime2:
            case SqlType.DateTime:
            case SqlType.Date:
                return ParseDate(Text(v)) ?? throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
            case SqlType.UniqueIdentifier: return v is byte[] gb ? new Guid(gb) : Guid.Parse(Text(v));
            case SqlType.VarBinary: return v is byte[] b ? b : Encoding.Unicode.GetBytes(Text(v));
            default: return Text(v);
        }
    }

    private static long ToLong(object v)
    {
        return v switch
        {
            long l => l,
            double d => (long)d,
            string s => long.Parse(s.Trim(), Inv),
            _ => Convert.ToInt64(v, Inv),
        };
    }

    private static double ToDouble(object v)
    {
        return v is string s ? double.Parse(s.Trim(), Inv) : Convert.ToDouble(v, Inv);
    }

    /// <summary>A SQLite value as text, the way SQL Server converts it to nvarchar.</summary>
    public static string Text(object v)
    {
        return v switch
        {
            null => null,
            string s => s,
            double d => d.ToString("0.##############", Inv),
            byte[] b => "0x" + Convert.ToHexString(b),
            _ => Convert.ToString(v, Inv),
        };
    }

    public static DateTime? ParseDate(string s)
    {
        string[] formats = { DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-dd HH:mm:ss.FFFFFFFK" };
        if (DateTime.TryParseExact(s.Trim(), formats, Inv, DateTimeStyles.None, out var d) || DateTime.TryParse(s, Inv, DateTimeStyles.None, out d))
            return d;
        return null;
    }

    /// <summary>The storage value of a result of a CAST (store false) or of an assignment to a column
    /// (store true: too long strings are refused, as SQL Server does).</summary>
    public static object Coerce(object v, string type, bool store = false, string tableAndColumn = null)
    {
        if (v == null || v is DBNull)
            return null;
        string name = BaseName(type);
        int[] args = Args(type);
        string from = v is string ? "nvarchar" : v is double ? "float" : v is byte[] ? "varbinary" : "int";
        switch (name)
        {
            case "int":
            case "integer":
            case "bigint":
            case "smallint":
            case "tinyint":
                long n;
                if (v is long l)
                    n = l;
                else if (v is double d)
                    n = (long)Math.Truncate(d);
                else if (!long.TryParse(Text(v).Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out n))
                    throw new SqlServerError(245, $"Conversion failed when converting the {from} value '{Text(v)}' to data type {name}.");
                (long min, long max) = name switch { "bigint" => (long.MinValue, long.MaxValue), "smallint" => (short.MinValue, short.MaxValue), "tinyint" => (0, 255), _ => (int.MinValue, int.MaxValue) };
                if (n < min || n > max)
                    throw new SqlServerError(8115, $"Arithmetic overflow error converting expression to data type {name}.");
                return n;
            case "bit":
                if (v is string bs)
                {
                    bs = bs.Trim();
                    if (bs.Equals("true", StringComparison.OrdinalIgnoreCase))
                        return 1L;
                    if (bs.Equals("false", StringComparison.OrdinalIgnoreCase))
                        return 0L;
                    if (!double.TryParse(bs, NumberStyles.Float, Inv, out double bd))
                        throw new SqlServerError(245, $"Conversion failed when converting the nvarchar value '{bs}' to data type bit.");
                    return bd != 0 ? 1L : 0L;
                }
                return ToDouble(v) != 0 ? 1L : 0L;
            case "float":
            case "real":
            case "decimal":
            case "numeric":
            case "money":
            case "smallmoney":
                double x;
                if (v is string xs)
                {
                    if (!double.TryParse(xs.Trim(), NumberStyles.Float, Inv, out x))
                        throw new SqlServerError(8114, $"Error converting data type nvarchar to {(name == "real" ? "float" : name)}.");
                }
                else
                    x = ToDouble(v);
                if (name is "float" or "real")
                    return x;
                int scale = name.Contains("money") ? 4 : args.Length > 1 ? args[1] : 0;
                // Decimal, numeric and money results are held as double (or as long when the scale
                // is 0), and their precision is never checked. SQL Server keeps decimal values
                // exact and raises an arithmetic overflow error when a value needs more digits
                // than the declared precision.
                x = Math.Round(x, scale, MidpointRounding.AwayFromZero);
                return scale == 0 && Math.Abs(x) < 9e18 ? (object)(long)x : x;
            case "nvarchar":
            case "varchar":
            case "nchar":
            case "char":
            case "ntext":
            case "text":
            case "sysname":
            case "xml":
                string t = v is byte[] tb ? Encoding.Unicode.GetString(tb) : Text(v);
                int len = args.Length > 0 ? args[0] : name == "sysname" ? 128 : store || name.Contains("text") || name == "xml" ? -1 : 30;
                if (len > 0 && t.Length > len)
                {
                    if (store)
                        throw new SqlServerError(2628, $"String or binary data would be truncated in table '{tableAndColumn?.Split('|')[0]}', column '{tableAndColumn?.Split('|').Last()}'. Truncated value: '{t.Substring(0, len)}'.");
                    t = t.Substring(0, len);
                }
                return t;
            case "datetime2":
            case "datetime":
            case "smalldatetime":
            case "date":
            case "datetimeoffset":
                // Only strings convert here, so a number cast to a date type raises error 241. SQL
                // Server instead converts a number to datetime as a count of days from 1900-01-01,
                // so CAST(1 AS datetime) gives 1900-01-02.
                var dt = v is string ds ? ParseDate(ds) : null;
                if (dt == null)
                    throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
                return name == "date" ? dt.Value.ToString("yyyy-MM-dd", Inv) : dt.Value.ToString(DateFormat, Inv);
            case "uniqueidentifier":
                if (v is byte[] gb && gb.Length == 16)
                    return new Guid(gb).ToString("D").ToUpperInvariant();
                if (!Guid.TryParse(Text(v), out var g))
                    throw new SqlServerError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                return g.ToString("D").ToUpperInvariant();
            case "varbinary":
            case "binary":
            case "image":
            case "rowversion":
            case "timestamp":
                return v is byte[] ? v : v is string vs ? Encoding.Unicode.GetBytes(vs) : BitConverter.GetBytes(ToLong(v));
            case "sql_variant":
            case "time":
                return v;
            default:
                throw new SqlServerError(243, $"Type {name} is not a defined system type.");
        }
    }

    /// <summary>SQL Server's + : numbers add, strings concatenate, a string meets a number as a number.</summary>
    public static object Add(object a, object b)
    {
        if (a == null || b == null || a is DBNull || b is DBNull)
            return null;
        if (a is string sa && b is string sb)
            return sa + sb;
        // A string meeting a number becomes a double when either side contains a dot. SQL Server
        // converts the string to the other operand's type instead, so '1.5' + 1 raises conversion
        // error 245 there, while here it gives 2.5.
        if (a is string || b is string)
        {
            object na = a is string ? Coerce(a, "float") : a;
            object nb = b is string ? Coerce(b, "float") : b;
            bool whole = (a is string s1 ? !s1.Contains('.') : a is long) && (b is string s2 ? !s2.Contains('.') : b is long);
            if (whole)
                return Convert.ToInt64(Coerce(a, "bigint")) + Convert.ToInt64(Coerce(b, "bigint"));
            return ToDouble(na) + ToDouble(nb);
        }
        if (a is long la && b is long lb)
            return la + lb;
        return ToDouble(a) + ToDouble(b);
    }

    /// <summary>A storage value written as a SQLite literal.</summary>
    public static string Literal(object v)
    {
        return v switch
        {
            null or DBNull => "NULL",
            string s => "'" + s.Replace("'", "''") + "'",
            double d => d.ToString("R", Inv),
            byte[] b => "X'" + Convert.ToHexString(b) + "'",
            _ => Convert.ToString(v, Inv),
        };
    }

    // ---- functions registered on every SQLite connection ----

    public static object DateAdd(string part, object n, object date)
    {
        if (n == null || date == null || n is DBNull || date is DBNull)
            return null;
        var d = ParseDate(Text(date)) ?? throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
        long k = Convert.ToInt64(Coerce(n, "bigint"));
        d = part.ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => d.AddYears((int)k),
            "quarter" or "qq" or "q" => d.AddMonths((int)k * 3),
            "month" or "mm" or "m" => d.AddMonths((int)k),
            "week" or "wk" or "ww" => d.AddDays(k * 7),
            "hour" or "hh" => d.AddHours(k),
            "minute" or "mi" or "n" => d.AddMinutes(k),
            "second" or "ss" or "s" => d.AddSeconds(k),
            "millisecond" or "ms" => d.AddMilliseconds(k),
            _ => d.AddDays(k),
        };
        return d.ToString(DateFormat, Inv);
    }

    public static object DateDiff(string part, object a, object b)
    {
        if (a == null || b == null || a is DBNull || b is DBNull)
            return null;
        var x = ParseDate(Text(a)) ?? throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
        var y = ParseDate(Text(b)) ?? throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
        // Hours, minutes and seconds are floored elapsed time, and every other part that is not
        // listed counts days. SQL Server counts boundaries crossed for every part, so
        // DATEDIFF(hour) from 10:59 to 11:00 is 1 there, and week or quarter count weeks or
        // quarters.
        return part.ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => (long)(y.Year - x.Year),
            "month" or "mm" or "m" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
            "hour" or "hh" => (long)Math.Floor((y - x).TotalHours),
            "minute" or "mi" or "n" => (long)Math.Floor((y - x).TotalMinutes),
            "second" or "ss" or "s" => (long)Math.Floor((y - x).TotalSeconds),
            _ => (long)(y.Date - x.Date).TotalDays,
        };
    }

    public static object DatePart(string part, object date)
    {
        if (date == null || date is DBNull)
            return null;
        var d = ParseDate(Text(date)) ?? throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
        // Any part that is not listed gives the day of the month, so quarter, week and millisecond
        // all return the day. SQL Server returns the quarter, week or millisecond for those parts.
        return (long)(part.ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => d.Year,
            "month" or "mm" or "m" => d.Month,
            "hour" or "hh" => d.Hour,
            "minute" or "mi" or "n" => d.Minute,
            "second" or "ss" or "s" => d.Second,
            "weekday" or "dw" => (int)d.DayOfWeek + 1,
            "dayofyear" or "dy" or "y" => d.DayOfYear,
            _ => d.Day,
        });
    }

    public static object CharIndex(object find, object s, object start)
    {
        if (find == null || s == null || find is DBNull || s is DBNull)
            return null;
        int from = start == null || start is DBNull ? 0 : Math.Max(0, (int)ToLong(start) - 1);
        string text = Text(s);
        return from > text.Length ? 0L : (long)(text.IndexOf(Text(find), from, StringComparison.OrdinalIgnoreCase) + 1);
    }

    public static object Split(object s, object sep)
    {
        if (s == null || s is DBNull)
            return "[]";
        return JsonSerializer.Serialize(Text(s).Split(Text(sep)));
    }
}
