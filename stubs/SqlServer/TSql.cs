// Stands in for SQL Server / LocalDB: T-SQL tokens and statement structure (batches, IF/ELSE, BEGIN/END).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

enum K { Id, QId, Str, Num, Hex, Var, SysVar, Op }

sealed class Tok
{
    public K K; public string T; public int P;
    public bool Is(string w) => K == K.Id && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => K == K.Op && T == o;
    public bool IsName => K == K.Id || K == K.QId;
    public override string ToString() => K switch { K.QId => "[" + T + "]", K.Str => "'" + T + "'", K.Var => "@" + T, K.SysVar => "@@" + T, K.Hex => "0x" + T, _ => T };
}

sealed class Node { public string Kind; public List<Tok> T; public Node A, B; public List<Node> Body; }

static class TSql
{
    static bool IdStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c is '_' or '#' or '$' or '@';
    static readonly string[] Ops2 = { "<=", ">=", "<>", "!=", "!<", "!>", "||", "+=", "-=", "*=", "/=" };

    public static List<Tok> Tokenize(string s)
    {
        var l = new List<Tok>(); int i = 0, n = s.Length;
        void Add(K k, string t, int p) => l.Add(new Tok { K = k, T = t, P = p });
        string Quoted(char close, int from)
        {
            var sb = new StringBuilder(); i = from;
            while (true)
            {
                if (i >= n) throw new SqlErr(105, "Unclosed quotation mark after the character string '" + sb + "'.", 15);
                if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; return sb.ToString(); }
                sb.Append(s[i++]);
            }
        }
        while (i < n)
        {
            char c = s[i]; int st = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int d = 0;
                // An unclosed block comment ends the loop at the end of input and is skipped
                // without an error, whereas SQL Server rejects the batch with error 113, missing
                // end comment mark.
                do { if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { d++; i += 2; } else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { d--; i += 2; } else i++; } while (d > 0 && i < n);
                continue;
            }
            // The N prefix is dropped and the literal becomes the same Str token as a plain quoted
            // string, so the stub does not tell Unicode literals apart, while SQL Server types
            // N'...' as nvarchar and '...' as varchar.
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { Add(K.Str, Quoted('\'', i + 2), st); continue; }
            if (c == '\'') { Add(K.Str, Quoted('\'', i + 1), st); continue; }
            if (c == '[') { Add(K.QId, Quoted(']', i + 1), st); continue; }
            if (c == '"') { Add(K.QId, Quoted('"', i + 1), st); continue; }
            if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                var h = s.Substring(st + 2, i - st - 2); Add(K.Hex, h.Length % 2 == 1 ? "0" + h : h, st); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || s[i + 1] is '+' or '-')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                Add(K.Num, s.Substring(st, i - st), st); continue;
            }
            if (c == '@')
            {
                bool sys = i + 1 < n && s[i + 1] == '@'; i += sys ? 2 : 1; int b = i;
                while (i < n && IdChar(s[i])) i++;
                Add(sys ? K.SysVar : K.Var, s.Substring(b, i - b), st); continue;
            }
            if (IdStart(c)) { while (i < n && IdChar(s[i])) i++; Add(K.Id, s.Substring(st, i - st), st); continue; }
            var two = i + 1 < n ? s.Substring(i, 2) : "";
            if (Ops2.Contains(two)) { Add(K.Op, two, st); i += 2; continue; }
            Add(K.Op, c.ToString(), st); i++;
        }
        return l;
    }

    // Index of the parenthesis that closes the one at i.
    public static int Match(List<Tok> t, int i)
    {
        for (int d = 0; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")") && --d == 0) return i;
        }
        throw new SqlErr(102, "Incorrect syntax near '('.", 15);
    }

    // Ranges [s,e) between top-level commas.
    public static List<(int s, int e)> Split(List<Tok> t, int s, int e)
    {
        var r = new List<(int, int)>(); int d = 0, st = s;
        for (int i = s; i < e; i++)
        {
            if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].IsOp(",")) { r.Add((st, i)); st = i + 1; }
        }
        if (e > st) r.Add((st, e));
        return r;
    }

    public static string Text(List<Tok> t, int s, int e) => string.Concat(t.Skip(s).Take(e - s).Select(x => x.K == K.Op ? x.T : x.K == K.Num ? x.T : " " + x.T)).Trim();

    // Items of the select list that starts at the SELECT token sel: range and alias.
    static readonly HashSet<string> ListEnd = new(StringComparer.OrdinalIgnoreCase) { "FROM", "INTO", "WHERE", "GROUP", "ORDER", "UNION", "EXCEPT", "INTERSECT", "HAVING", "OPTION", "FOR" };
    public static List<(int s, int e, string alias)> Items(List<Tok> t, int sel)
    {
        int i = sel + 1;
        if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
        if (i < t.Count && t[i].Is("TOP")) { i = t[i + 1].IsOp("(") ? Match(t, i + 1) + 1 : i + 2; if (i < t.Count && t[i].Is("PERCENT")) i++; if (i + 1 < t.Count && t[i].Is("WITH")) i += 2; }
        int e = i, d = 0;
        for (; e < t.Count; e++)
        {
            if (t[e].IsOp("(")) d++;
            else if (t[e].IsOp(")")) { if (d-- == 0) break; }
            else if (d == 0 && (t[e].IsOp(";") || t[e].K == K.Id && ListEnd.Contains(t[e].T))) break;
        }
        var r = new List<(int, int, string)>();
        foreach (var (s, x) in Split(t, i, e))
        {
            int n = x - s;
            if (n >= 3 && t[x - 2].Is("AS")) r.Add((s, x - 2, t[x - 1].T));
            else if (n >= 3 && t[s].IsName && t[s + 1].IsOp("=")) r.Add((s + 2, x, t[s].T));
            else if (n >= 2 && (t[x - 1].IsName || t[x - 1].K == K.Str) && !t[x - 1].Is("END") && (t[x - 2].IsOp(")") || t[x - 2].IsName || t[x - 2].K is K.Num or K.Str)) r.Add((s, x - 1, t[x - 1].T));
            else r.Add((s, x, null));
        }
        return r;
    }
}

// Splits a token list into statements and control-flow nodes.
sealed class Parser
{
    List<Tok> t; int i;
    Tok Cur => i < t.Count ? t[i] : null;
    Tok At(int k) => i + k < t.Count ? t[i + k] : null;
    public static List<Node> Parse(List<Tok> toks) => new Parser { t = toks }.List(false);

    List<Node> List(bool block)
    {
        var r = new List<Node>();
        while (true)
        {
            while (Cur?.IsOp(";") == true) i++;
            if (Cur == null) { if (block) throw new SqlErr(102, "Incorrect syntax near the end of the batch: BEGIN without END.", 15); return r; }
            if (block && Cur.Is("END")) { i++; return r; }
            r.Add(One());
        }
    }

    Node One()
    {
        var c = Cur;
        if (c.Is("IF") || c.Is("WHILE"))
        {
            i++; var cond = Simple(true); var a = One(); Node b = null; int save = i;
            while (Cur?.IsOp(";") == true) i++;
            if (c.Is("IF") && Cur?.Is("ELSE") == true) { i++; b = One(); } else i = save;
            return new Node { Kind = c.T.ToUpperInvariant(), T = cond.T, A = a, B = b };
        }
        if (c.Is("BEGIN") && !(At(1) is { } n && (n.Is("TRAN") || n.Is("TRANSACTION") || n.Is("DISTRIBUTED"))))
        {
            i++;
            // SQL Server accepts BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH blocks, but here
            // any BEGIN directly followed by TRY or CATCH fails with error 102.
            if (Cur?.Is("TRY") == true || Cur?.Is("CATCH") == true) throw new SqlErr(102, "Incorrect syntax near 'TRY' (not supported by the stand-in).", 15);
            return new Node { Kind = "BLOCK", Body = List(true) };
        }
        // The statement is accepted at any point in the batch and takes every remaining token,
        // whereas SQL Server requires CREATE PROCEDURE, VIEW, FUNCTION or TRIGGER to be the first
        // statement in its batch and raises error 111 otherwise.
        if ((c.Is("CREATE") || c.Is("ALTER")) && At(1) is { } k && (k.Is("PROC") || k.Is("PROCEDURE") || k.Is("VIEW") || k.Is("FUNCTION") || k.Is("TRIGGER")))
        {
            var rest = new Node { Kind = "STMT", T = t.GetRange(i, t.Count - i) }; i = t.Count; return rest;
        }
        return Simple(false);
    }

    static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "EXEC", "EXECUTE", "CREATE", "ALTER", "DROP", "BEGIN", "COMMIT", "ROLLBACK", "SAVE", "IF", "WHILE", "RETURN", "PRINT", "BACKUP", "RESTORE", "USE", "TRUNCATE", "RAISERROR", "THROW", "MERGE" };

    Node Simple(bool cond)
    {
        var r = new List<Tok>(); int d = 0, cs = 0; bool vs = false;
        string first = cond ? "" : Cur.T.ToUpperInvariant();
        if (!cond) { r.Add(Cur); i++; }
        for (; Cur != null; i++)
        {
            var c = Cur;
            if (c.IsOp("(")) d++;
            else if (c.IsOp(")")) d--;
            else if (d == 0)
            {
                if (c.IsOp(";")) { i++; break; }
                if (c.Is("CASE")) cs++;
                else if (c.Is("END")) { if (cs > 0) cs--; else break; }
                else if (c.Is("ELSE") && cs == 0) break;
                else if (c.K == K.Id && Starts.Contains(c.T) && (cond || Start(c.T.ToUpperInvariant(), r.Count > 0 ? r[^1] : null, first, vs))) break;
                if (c.Is("VALUES") || c.Is("SELECT")) vs = true;
            }
            r.Add(c);
        }
        return new Node { Kind = "STMT", T = r };
    }

    static bool Start(string u, Tok prev, string first, bool vs)
    {
        string p = prev?.K == K.Id ? prev.T.ToUpperInvariant() : "";
        if (p is "ON" or "FOR" or "AFTER" or "OF" or "INSTEAD" or "THEN") return false;
        return u switch
        {
            "SELECT" => !(p is "UNION" or "ALL" or "EXCEPT" or "INTERSECT") && !(first is "INSERT" or "WITH" && !vs),
            "SET" => !(first is "UPDATE" or "ALTER" or "MERGE") && !(p is "UPDATE" or "DELETE"),
            "DROP" or "ALTER" => first != "ALTER",
            "IF" => first is not ("DROP" or "CREATE"),
            "EXEC" or "EXECUTE" => !(first == "INSERT" && !vs),
            _ => true
        };
    }
}
