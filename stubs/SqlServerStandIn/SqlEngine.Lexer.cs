// Stand-in for SQL Server (not the real server): the T-SQL tokenizer of the SQL engine.
using System.Text;

namespace SqlServerStandIn;

internal enum TK { Ident, QIdent, Str, Num, Var, Global, Op, Hex, End }

/// <summary>One T-SQL token; Text is unquoted for identifiers and strings.</summary>
internal sealed class Tok
{
    public TK Kind;
    public string Text;
    public int Pos;

    public bool Is(string word)
    {
        return Kind == TK.Ident && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    }

    public bool IsOp(string op)
    {
        return Kind == TK.Op && Text == op;
    }

    public bool IsName => Kind == TK.Ident || Kind == TK.QIdent;

    public override string ToString()
    {
        return Kind switch { TK.Str => "'" + Text + "'", TK.QIdent => "[" + Text + "]", TK.End => "end of batch", _ => Text };
    }
}

internal static class Lexer
{
    public static List<Tok> Tokenize(string sql)
    {
        var list = new List<Tok>();
        int i = 0;
        while (i < sql.Length)
        {
            char c = sql[i];
            int start = i;
            if (char.IsWhiteSpace(c))
                i++;
            else if (c == '-' && At(sql, i + 1) == '-')
            {
                while (i < sql.Length && sql[i] != '\n')
                    i++;
            }
            else if (c == '/' && At(sql, i + 1) == '*')
            {
                // Nested block comments are tracked by depth, and a comment still open at the end
                // of the text just ends the scan; SQL Server reports error 113 for a missing end
                // comment mark.
                int depth = 0;
                do
                {
                    if (sql[i] == '/' && At(sql, i + 1) == '*')
                    {
                        depth++;
                        i += 2;
                    }
                    else if (sql[i] == '*' && At(sql, i + 1) == '/')
                    {
                        depth--;
                        i += 2;
                    }
                    else
                        i++;
                }
                while (depth > 0 && i < sql.Length);
            }
            else if (c == '\'' || ((c == 'N' || c == 'n') && At(sql, i + 1) == '\''))
            {
                // The N prefix is dropped, so N'x' and 'x' give the same Str token, while SQL
                // Server types the first as nvarchar and the second as varchar.
                i = c == '\'' ? i : i + 1;
                list.Add(new Tok { Kind = TK.Str, Text = Quoted(sql, ref i, '\'', '\''), Pos = start });
            }
            else if (c == '[')
                list.Add(new Tok { Kind = TK.QIdent, Text = Quoted(sql, ref i, '[', ']'), Pos = start });
            else if (c == '"')
                list.Add(new Tok { Kind = TK.QIdent, Text = Quoted(sql, ref i, '"', '"'), Pos = start });
            else if (c == '0' && (At(sql, i + 1) == 'x' || At(sql, i + 1) == 'X'))
            {
                i += 2;
                while (i < sql.Length && Uri.IsHexDigit(sql[i]))
                    i++;
                list.Add(new Tok { Kind = TK.Hex, Text = sql.Substring(start + 2, i - start - 2), Pos = start });
            }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(sql, i + 1))))
            {
                while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                    i++;
                if (i < sql.Length && (sql[i] == 'e' || sql[i] == 'E') && (char.IsDigit(At(sql, i + 1)) || ((At(sql, i + 1) == '-' || At(sql, i + 1) == '+') && char.IsDigit(At(sql, i + 2)))))
                {
                    i += 2;
                    while (i < sql.Length && char.IsDigit(sql[i]))
                        i++;
                }
                list.Add(new Tok { Kind = TK.Num, Text = sql.Substring(start, i - start), Pos = start });
            }
            else if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
            {
                i++;
                while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '@' || sql[i] == '$'))
                    i++;
                string text = sql.Substring(start, i - start);
                var kind = text.StartsWith("@@") ? TK.Global : text.StartsWith('@') ? TK.Var : TK.Ident;
                list.Add(new Tok { Kind = kind, Text = text, Pos = start });
            }
            else
            {
                string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
                string op = two is "<>" or "!=" or "<=" or ">=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=" ? two : c.ToString();
                i += op.Length;
                list.Add(new Tok { Kind = TK.Op, Text = op, Pos = start });
            }
        }
        list.Add(new Tok { Kind = TK.End, Text = "", Pos = sql.Length });
        return list;
    }

    private static char At(string s, int i)
    {
        return i < s.Length ? s[i] : '\0';
    }

    private static string Quoted(string sql, ref int i, char open, char close)
    {
        var sb = new StringBuilder();
        i++;
        while (true)
        {
            if (i >= sql.Length)
                throw new SqlServerError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
            if (sql[i] == close)
            {
                if (At(sql, i + 1) == close)
                {
                    sb.Append(close);
                    i += 2;
                    continue;
                }
                i++;
                return sb.ToString();
            }
            sb.Append(sql[i++]);
        }
    }
}
