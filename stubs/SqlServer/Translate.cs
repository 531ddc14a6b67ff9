// Stands in for SQL Server / LocalDB: rewrites T-SQL statements for SQLite and infers result column types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static TSql;

sealed partial class Session
{
    readonly HashSet<string> needViews = new(), usedVars = new(StringComparer.OrdinalIgnoreCase);
    static string Q(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";
    public static string QI(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
    static bool NameIs(Tok t, string n) => t.IsName && t.T.Equals(n, StringComparison.OrdinalIgnoreCase);
    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase)
    {
        ["ISNULL"] = "ifnull", ["LEN"] = "tsql_len", ["SUBSTRING"] = "substr", ["LEFT"] = "tsql_left", ["RIGHT"] = "tsql_right", ["CHARINDEX"] = "tsql_charindex",
        ["GETDATE"] = "tsql_now", ["SYSDATETIME"] = "tsql_now", ["UPPER"] = "tsql_upper", ["LOWER"] = "tsql_lower",
        ["DATALENGTH"] = "tsql_datalength", ["CEILING"] = "tsql_ceiling", ["FLOOR"] = "tsql_floor", ["NEWID"] = "tsql_newid", ["COUNT_BIG"] = "count"
    };
    static readonly HashSet<string> TextFuncs = new(StringComparer.OrdinalIgnoreCase) { "SUBSTRING", "LEFT", "RIGHT", "UPPER", "LOWER", "LTRIM", "RTRIM", "TRIM", "REPLACE", "REPLICATE", "STUFF", "REVERSE", "CONCAT", "DB_NAME", "STR", "CHAR", "NCHAR", "FORMAT", "QUOTENAME", "SPACE", "OBJECT_NAME", "SCHEMA_NAME", "USER_NAME", "SUSER_SNAME", "SERVERPROPERTY", "DATABASEPROPERTYEX", "DATENAME" };
    static readonly HashSet<string> IntFuncs = new(StringComparer.OrdinalIgnoreCase) { "COUNT", "LEN", "CHARINDEX", "DATALENGTH", "OBJECT_ID", "DB_ID", "ASCII", "UNICODE", "PATINDEX", "SIGN" };

    string Tr(List<Tok> t) => Tr(t, 0, t.Count);

    string Tr(List<Tok> t, int a, int b)
    {
        var sb = new StringBuilder(); var tops = new List<(int d, string lim)>(); int depth = 0;
        void Close(int d) { for (int k = tops.Count - 1; k >= 0 && tops[k].d >= d; k--) { sb.Append(" LIMIT ").Append(tops[k].lim); tops.RemoveAt(k); } }
        for (int i = a; i < b; i++)
        {
            var c = t[i]; var nx = i + 1 < b ? t[i + 1] : null; string o = null;
            switch (c.K)
            {
                case K.Str: o = Q(c.T); break;
                case K.Hex: o = "X'" + c.T + "'"; break;
                case K.Num: o = NumberAgainstText(t, i, a, b) ? $"CAST({c.T} AS NUMERIC)" : c.T; break;
                case K.SysVar: o = SysVar(c.T); break;
                case K.Var: o = VarRef(c.T); if (Find(c.T)?.T?.IsNum == true && NumberAgainstText(t, i, a, b)) o = $"CAST({o} AS NUMERIC)"; break;
                case K.Op:
                    if (c.T == "(") depth++;
                    else if (c.T == ")") { Close(depth); depth--; }
                    else if (c.T == "+" && (Stringy(t, i - 1, a, b, true) || Stringy(t, i + 1, a, b, false))) o = "||";
                    else if (c.T == ";") o = "";
                    o ??= c.T; break;
                default:
                    if (nx?.IsOp(".") == true && i + 2 < b)
                    {
                        if (NameIs(c, "dbo")) { i++; continue; }
                        if (i + 3 < b && NameIs(t[i + 2], "dbo") && t[i + 3].IsOp(".")) { i += 3; continue; }
                        if (t[i + 2].IsOp(".")) { i += 2; continue; }
                        if (NameIs(c, "sys") || NameIs(c, "INFORMATION_SCHEMA"))
                        {
                            var v = (NameIs(c, "sys") ? "sys_" : "is_") + t[i + 2].T.ToLowerInvariant();
                            needViews.Add(v); o = QI(v); i += 2; break;
                        }
                    }
                    if (c.K == K.QId) { o = QI(c.T); break; }
                    if (nx?.IsOp("(") == true && Func(t, ref i, b, out o)) break;
                    switch (c.T.ToUpperInvariant())
                    {
                        case "SELECT":
                            {
                                int j = i + 1; o = "SELECT";
                                if (j < b && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) o += " " + t[j++].T;
                                if (j < b && t[j].Is("TOP"))
                                {
                                    string lim;
                                    if (t[j + 1].IsOp("(")) { int e = Match(t, j + 1); lim = "(" + Tr(t, j + 2, e) + ")"; j = e + 1; } else { lim = Tr(t, j + 1, j + 2); j += 2; }
                                    // PERCENT and WITH TIES are dropped, so TOP 10 PERCENT gives
                                    // at most 10 rows and tied rows beyond the limit are cut,
                                    // where SQL Server returns that share of the rows and every
                                    // tied row.
                                    if (j < b && t[j].Is("PERCENT")) j++;
                                    if (j + 1 < b && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                                    tops.Add((depth, lim));
                                }
                                i = j - 1; break;
                            }
                        case "OFFSET":
                            {
                                int j = i + 1; while (j < b && !t[j].Is("ROWS") && !t[j].Is("ROW")) j++;
                                string off = Tr(t, i + 1, j), lim = "-1"; i = j;
                                if (j + 1 < b && t[j + 1].Is("FETCH"))
                                {
                                    int k = j + 3; while (k < b && !t[k].Is("ROWS") && !t[k].Is("ROW")) k++;
                                    lim = Tr(t, j + 3, k); i = k + 1;
                                }
                                o = $"LIMIT {lim} OFFSET {off}"; break;
                            }
                        case "DELETE": o = i == a && nx != null && !nx.Is("FROM") ? "DELETE FROM" : "DELETE"; break;
                        case "INSERT": o = nx != null && !nx.Is("INTO") ? "INSERT INTO" : "INSERT"; break;
                        case "WITH":
                            if (nx?.IsOp("(") == true && i + 2 < b && t[i + 2].K == K.Id && t[i + 2].T.ToUpperInvariant() is "NOLOCK" or "ROWLOCK" or "UPDLOCK" or "HOLDLOCK" or "READPAST" or "TABLOCK" or "TABLOCKX" or "XLOCK" or "READUNCOMMITTED" or "NOWAIT" or "INDEX")
                            { i = Match(t, i + 1); o = ""; }
                            break;
                        case "COLLATE": o = "COLLATE " + (nx != null && (nx.T.Contains("_CS") || nx.T.Contains("BIN")) ? "BINARY" : "TRCI"); i++; break;
                        case "CURRENT_TIMESTAMP": o = "tsql_now()"; break;
                        case "CLUSTERED": case "NONCLUSTERED": o = ""; break;
                    }
                    o ??= c.T.StartsWith("#") ? QI(c.T) : c.T; break;
            }
            if (o.Length > 0) { if (sb.Length > 0) sb.Append(' '); sb.Append(o); }
        }
        Close(0);
        return sb.ToString();
    }

    // A number compared with text converts the text to a number, as SQL Server's type precedence
    // does; SQLite would compare a text column's value as text ('2' > '11'). CAST gives the
    // number NUMERIC affinity, which SQLite then applies to the text side.
    static readonly HashSet<string> Comparisons = new() { "=", "<", ">", "<=", ">=", "<>", "!=" };
    bool NumberAgainstText(List<Tok> t, int i, int a, int b) =>
        i - 2 >= a && t[i - 1].K == K.Op && Comparisons.Contains(t[i - 1].T) && Stringy(t, i - 2, a, b, true)
        || i + 2 < b && t[i + 1].K == K.Op && Comparisons.Contains(t[i + 1].T) && Stringy(t, i + 2, a, b, false);

    // A value stored by INSERT ... VALUES or UPDATE ... SET takes its column's type, as SQL
    // Server converts it: text into an int or bit column ('' is 0, 'True' is 1), a number into a
    // text column (a decimal 1 is '1'). The value is wrapped in CAST, which Func translates.
    void AssignTypes(List<Tok> t)
    {
        string tb = TargetTable(t); if (tb == null) return;
        var cols = TableCols("main", tb); if (cols.Count == 0) cols = TableCols("temp", tb);
        var spans = new List<(int s, int e, SqlType ty)>();
        void Add(string col, int s, int e)
        {
            if (s >= e || !cols.TryGetValue(col, out var ty)) return;
            var v = Infer(t, s, e);
            if ((ty.IsInt || ty.Name == "bit") && v?.IsText == true || ty.IsText && v?.IsNum == true) spans.Add((s, e, ty));
        }
        int i = t.FindIndex(x => x.IsName && x.T.Equals(tb, StringComparison.OrdinalIgnoreCase));
        if (i < 0) return;
        if (t[0].Is("INSERT") && i + 1 < t.Count && t[i + 1].IsOp("("))
        {
            int v = Match(t, i + 1) + 1;
            var names = Split(t, i + 2, v - 1).Select(x => t[x.e - 1].T).ToList();
            if (v >= t.Count || !t[v].Is("VALUES")) return;
            for (int p = v + 1, m; p < t.Count && t[p].IsOp("("); p = m + 2)
            {
                m = Match(t, p);
                var vals = Split(t, p + 1, m);
                for (int k = 0; k < vals.Count && k < names.Count; k++) Add(names[k], vals[k].s, vals[k].e);
                if (m + 1 >= t.Count || !t[m + 1].IsOp(",")) break;
            }
        }
        else if (t[0].Is("UPDATE") && i + 1 < t.Count && t[i + 1].Is("SET"))
        {
            int e = i + 2, d = 0;
            for (; e < t.Count; e++) { if (t[e].IsOp("(")) d++; else if (t[e].IsOp(")")) d--; else if (d == 0 && (t[e].Is("FROM") || t[e].Is("WHERE") || t[e].Is("OUTPUT") || t[e].Is("OPTION"))) break; }
            foreach (var (s, x) in Split(t, i + 2, e))
            {
                int q = s; while (q + 2 < x && t[q + 1].IsOp(".")) q += 2;
                if (q + 1 < x && t[q + 1].IsOp("=")) Add(t[q].T, q + 2, x);
            }
        }
        foreach (var (s, e, ty) in spans.OrderByDescending(x => x.s))
        {
            t.InsertRange(e, new[] { new Tok { K = K.Id, T = "AS" }, new Tok { K = K.Id, T = ty.Ddl }, new Tok { K = K.Op, T = ")" } });
            t.InsertRange(s, new[] { new Tok { K = K.Id, T = "CAST" }, new Tok { K = K.Op, T = "(" } });
        }
    }

    string SysVar(string n) => n.ToUpperInvariant() switch
    {
        "ROWCOUNT" => Use("__rowcount"), "IDENTITY" => Use("__ident"), "TRANCOUNT" => Use("__trancount"),
        "ERROR" => "0", "SPID" => "51", "VERSION" => Q(Server.Version), "SERVERNAME" => Q("localhost"), "LANGUAGE" => Q("us_english"), "DATEFIRST" => "7", "MAX_PRECISION" => "38",
        _ => "NULL"
    };
    string Use(string v) { usedVars.Add(v); return "@" + v; }

    string VarRef(string n)
    {
        var v = Find(n) ?? throw new SqlErr(137, $"Must declare the scalar variable \"@{n}\".", 15);
        return v.Table != null ? QI(v.Table) : Use(n.ToLowerInvariant());
    }

    // Function calls that need rewriting; false leaves the name as it is.
    bool Func(List<Tok> t, ref int i, int b, out string o)
    {
        o = null; string u = t[i].T.ToUpperInvariant(); int e = Match(t, i + 1);
        var args = Split(t, i + 2, e);
        string A(int k) => k < args.Count ? Tr(t, args[k].s, args[k].e) : "NULL";
        string Lit(int k) => k < args.Count ? ArgText(t, args[k].s, args[k].e) : null;
        switch (u)
        {
            case "CAST": case "TRY_CAST":
                {
                    int k = e - 1; while (k > i + 2 && !t[k].Is("AS")) k--;
                    o = Cast(Tr(t, i + 2, k), Text(t, k + 1, e), null); break;
                }
            case "CONVERT": case "TRY_CONVERT": o = Cast(A(1), Text(t, args[0].s, args[0].e), args.Count > 2 ? A(2) : null); break;
            case "SCOPE_IDENTITY": o = Use("__ident"); break;
            case "IDENT_CURRENT": o = IdentCurrent(Lit(0)); break;
            // With an argument DB_NAME gives NULL here, where SQL Server returns the name of the
            // database with that id.
            case "DB_NAME": o = args.Count == 0 ? Q(db) : "NULL"; break;
            // DB_ID() gives 1 whichever database is current, while in SQL Server id 1 is master
            // and user databases have higher ids.
            case "DB_ID": o = args.Count == 0 ? "1" : $"(SELECT database_id FROM {QI("sys_databases")} WHERE name = {A(0)})"; if (args.Count > 0) needViews.Add("sys_databases"); break;
            case "OBJECT_ID": o = ObjectId(Lit(0), Lit(1)); break;
            case "SERVERPROPERTY": o = ServerProp(Lit(0)); break;
            case "DATABASEPROPERTYEX": o = Q(DbProp(Lit(0), Lit(1))); break;
            // These ignore any argument and give fixed names; SQL Server looks up the given id,
            // and SUSER_SNAME and SUSER_NAME there give the connected login rather than 'sa'.
            case "SCHEMA_NAME": case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": o = Q(u.StartsWith("S") && u != "SCHEMA_NAME" ? "sa" : "dbo"); break;
            default:
                if (!Renames.TryGetValue(u, out var r)) return false;
                o = r + "(" + string.Join(", ", args.Select(x => Tr(t, x.s, x.e))) + ")"; break;
        }
        i = e; return true;
    }

    static string Cast(string expr, string type, string style)
    {
        var ty = SqlType.Parse(type) ?? throw new SqlErr(243, $"Type {type} is not a defined system type.");
        return $"(tsql_cast({expr}, {Q(ty.Ddl)}{(style != null ? ", " + style : "")}){ty.Collate})";
    }

    // The value of a constant argument (a string, DB_NAME() or a variable).
    string ArgText(List<Tok> t, int s, int e)
    {
        if (e - s == 1 && t[s].K == K.Str) return t[s].T;
        if (e - s == 3 && t[s].Is("DB_NAME")) return db;
        if (e - s == 1 && t[s].K == K.Var) return Find(t[s].T)?.V?.ToString();
        return Eval(t, s, e)?.ToString();
    }

    // Whether the operand next to a '+' is text, so '+' joins strings.
    bool Stringy(List<Tok> t, int k, int a, int b, bool left)
    {
        if (k < a || k >= b) return false;
        var x = t[k];
        if (x.K == K.Str) return true;
        if (x.K == K.Var) return Find(x.T)?.T?.IsText == true;
        if (left && x.IsOp(")"))
        {
            int o = k, d = 0;
            for (; o >= a; o--) { if (t[o].IsOp(")")) d++; else if (t[o].IsOp("(") && --d == 0) break; }
            return o > a && t[o - 1].K == K.Id ? FuncText(t, o - 1) : Stringy(t, o + 1, a, b, false);
        }
        if (!left && x.IsOp("(")) return Stringy(t, k + 1, a, b, false);
        if (x.K == K.Id && !left && k + 1 < b && t[k + 1].IsOp("(")) return FuncText(t, k);
        if (!x.IsName) return false;
        if (!left) while (k + 2 < b && t[k + 1].IsOp(".") && t[k + 2].IsName) k += 2;
        return ColType(t[k].T)?.IsText == true;
    }

    bool FuncText(List<Tok> t, int k)
    {
        if (TextFuncs.Contains(t[k].T)) return true;
        if (t[k].Is("CAST") || t[k].Is("CONVERT") || t[k].Is("ISNULL") || t[k].Is("COALESCE")) return FuncType(t, k, Match(t, k + 1) + 1, 0)?.IsText == true;
        return false;
    }

    // Result column types of expressions, worked out from the T-SQL text.
    Dictionary<string, (int s, int e)> aliases;
    void Aliases(List<Tok> t)
    {
        aliases = new(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < t.Count; i++)
            if (t[i].Is("SELECT"))
                foreach (var it in Items(t, i))
                    if (it.alias != null && !(it.e - it.s >= 1 && t[it.e - 1].IsName && t[it.e - 1].T.Equals(it.alias, StringComparison.OrdinalIgnoreCase))) aliases.TryAdd(it.alias, (it.s, it.e));
    }

    SqlType Infer(List<Tok> t, int s, int e, int g = 0)
    {
        if (s >= e || g > 30) return null;
        while (t[s].IsOp("(") && Match(t, s) == e - 1) { s++; e--; if (s >= e) return null; }
        if (t[s].Is("SELECT")) { var it = Items(t, s); return it.Count > 0 ? Infer(t, it[0].s, it[0].e, g + 1) : null; }
        if (t[s].Is("CASE"))
        {
            SqlType r = null; int d = 0;
            for (int i = s + 1; i < e; i++)
            {
                if (t[i].Is("CASE")) d++; else if (t[i].Is("END")) d--;
                else if (d == 0 && (t[i].Is("THEN") || t[i].Is("ELSE")))
                {
                    int j = i + 1, dd = 0;
                    for (; j < e; j++) { if (t[j].Is("CASE")) dd++; else if (t[j].Is("END")) { if (dd-- == 0) break; } else if (dd == 0 && (t[j].Is("WHEN") || t[j].Is("ELSE"))) break; }
                    r = SqlType.Max(r, Infer(t, i + 1, j, g + 1)); i = j - 1;
                }
            }
            return r;
        }
        if (t[s].K == K.Id && s + 1 < e && t[s + 1].IsOp("(") && Match(t, s + 1) == e - 1) return FuncType(t, s, e, g);
        SqlType res = null;
        for (int i = s; i < e; i++)
        {
            // Literals are typed differently from SQL Server. A quoted string is always nvarchar,
            // where SQL Server makes one without N varchar. A decimal or large integer literal
            // gets precision 38, where SQL Server uses its digit count: 1.50 is decimal(38,2) here
            // and numeric(3,2) there.
            var c = t[i]; SqlType x = null;
            if (c.IsOp("(")) { int m = Match(t, i); x = Infer(t, i, m + 1, g + 1); i = m; }
            else if (c.K == K.Id && i + 1 < e && t[i + 1].IsOp("(")) { int m = Match(t, i + 1); x = FuncType(t, i, m + 1, g + 1); i = m; }
            else if (c.IsName)
            {
                while (i + 2 < e && t[i + 1].IsOp(".") && t[i + 2].IsName) i += 2;
                x = aliases != null && aliases.TryGetValue(t[i].T, out var al) ? Infer(t, al.s, al.e, g + 1) : ColType(t[i].T);
            }
            else if (c.K == K.Num) x = c.T.Contains('e') || c.T.Contains('E') ? SqlType.Of("float") : c.T.Contains('.') ? SqlType.Of("decimal", 0, 38, c.T.Length - c.T.IndexOf('.') - 1) : long.TryParse(c.T, out var l) && l > int.MaxValue ? SqlType.Of("decimal", 0, 38, 0) : SqlType.Int;
            else if (c.K == K.Str) x = SqlType.Of("nvarchar", Math.Max(c.T.Length, 1));
            else if (c.K == K.Var) x = Find(c.T)?.T;
            else if (c.K == K.SysVar) x = c.T.ToUpperInvariant() is "VERSION" or "SERVERNAME" or "LANGUAGE" ? SqlType.NVarChar : SqlType.Int;
            if (x?.Name == "decimal" && res?.Name == "decimal") { if (x.Scale > res.Scale) res = x; }
            else res = SqlType.Max(res, x);
        }
        return res;
    }

    SqlType FuncType(List<Tok> t, int s, int e, int g)
    {
        string u = t[s].T.ToUpperInvariant(); var args = Split(t, s + 2, e - 1);
        SqlType A(int k) => k < args.Count ? Infer(t, args[k].s, args[k].e, g + 1) : null;
        switch (u)
        {
            case "CAST": case "TRY_CAST": { int k = e - 2; while (k > s + 2 && !t[k].Is("AS")) k--; return SqlType.Parse(Text(t, k + 1, e - 1)); }
            case "CONVERT": case "TRY_CONVERT": return SqlType.Parse(Text(t, args[0].s, args[0].e));
            case "COUNT_BIG": return SqlType.Of("bigint");
            case "SUM": case "AVG":
                {
                    var a = A(0);
                    return a?.Name == "decimal" ? SqlType.Of("decimal", 0, 38, a.Scale) : a != null && (a.Name is "tinyint" or "smallint" or "bit") ? SqlType.Int : a;
                }
            case "MIN": case "MAX": case "ABS": case "ROUND": case "FLOOR": case "CEILING": case "NULLIF": return A(0);
            case "ISNULL": return A(0) ?? A(1);
            case "COALESCE": return args.Select((x, k) => A(k)).Aggregate((SqlType)null, SqlType.Max);
            case "IIF": return SqlType.Max(A(1), A(2));
            // SYSDATETIME is typed datetime here, where SQL Server returns datetime2(7).
            case "GETDATE": case "SYSDATETIME": return SqlType.Of("datetime");
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": return SqlType.Of("decimal", 0, 38, 0);
            case "NEWID": return SqlType.Of("uniqueidentifier");
        }
        // SIGN is typed int here, while SQL Server returns the type of its argument, so SIGN(-2.5)
        // is a decimal there.
        if (IntFuncs.Contains(u)) return SqlType.Int;
        if (TextFuncs.Contains(u)) { var a = A(0); return a?.IsText == true ? a : SqlType.NVarChar; }
        return null;
    }
}
