// Stands in for SQL Server / LocalDB: DDL (tables, indexes, procedures, databases), the column-type catalog and system views.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using static TSql;

sealed partial class Session
{
    static readonly HashSet<string> ColOpts = new(StringComparer.OrdinalIgnoreCase) { "IDENTITY", "NOT", "NULL", "PRIMARY", "UNIQUE", "DEFAULT", "CONSTRAINT", "REFERENCES", "FOREIGN", "CHECK", "COLLATE", "ROWGUIDCOL", "SPARSE", "CLUSTERED", "NONCLUSTERED" };

    /// <summary>
    /// Only the last part of a dotted name is kept, so dbo.T and other.T name the same table here;
    /// SQL Server resolves the schema part.
    /// </summary>
    static string ReadName(List<Tok> t, ref int i) { while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2; return t[i++].T; }
    static int Opt(List<Tok> t, int k, int e) { int d = 0; for (; k < e; k++) { if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--; else if (d == 0 && t[k].K == K.Id && ColOpts.Contains(t[k].T)) break; } return k; }

    // A SQLite column definition; ident is set when the column is an IDENTITY primary key.
    string ColSql(List<Tok> t, int s, int e, string pkCol, string pkName, out long? seed)
    {
        seed = null; string name = t[s].T; int k = Opt(t, s + 1, e);
        var ty = SqlType.Parse(Text(t, s + 1, k)) ?? throw new SqlErr(2715, $"Column, parameter, or variable: Cannot find data type {Text(t, s + 1, k)}.");
        bool ident = false, nn = false, pk = pkCol != null && pkCol.Equals(name, StringComparison.OrdinalIgnoreCase); string cname = null; var extra = new StringBuilder();
        while (k < e)
        {
            var c = t[k].T.ToUpperInvariant(); int n = Opt(t, k + 1, e);
            // COLLATE has no case below, so a collation given on the column is dropped and the
            // type's own collation is used; SQL Server applies the one given on the column.
            switch (c)
            {
                // Only the seed is read, so IDENTITY(10, 5) numbers rows 10, 11, 12 here, where
                // SQL Server gives 10, 15, 20.
                case "IDENTITY": ident = true; seed = t.Count > k + 2 && t[k + 1].IsOp("(") ? long.Parse(t[k + 2].T) : 1; break;
                case "NOT": nn = true; n = k + 2; break;
                case "PRIMARY": pk = true; pkName = cname ?? pkName; break;
                case "CONSTRAINT": cname = t[k + 1].T; k += 2; continue;
                case "DEFAULT":
                    {
                        n = Opt(t, k + 2, e); int a = k + 1, b = n;
                        while (t[a].IsOp("(") && Match(t, a) == b - 1) { a++; b--; }
                        bool lit = b - a == 1 || b - a == 2 && t[a].IsOp("-");
                        extra.Append(lit ? $" DEFAULT {Tr(t, a, b)}" : $" DEFAULT ({Tr(t, a, b)})"); break;
                    }
                case "UNIQUE": extra.Append(" UNIQUE"); break;
                case "REFERENCES": case "FOREIGN": case "CHECK":
                    { int f = c == "FOREIGN" ? k + 2 : k; extra.Append((cname != null ? $" CONSTRAINT {QI(cname)} " : " ") + Tr(t, f, n)); break; }
            }
            if (c != "CONSTRAINT") cname = null;
            k = n;
        }
        if (ident && pk || ident && pkCol == null) return $"{QI(name)} INTEGER CONSTRAINT {QI(pkName)} PRIMARY KEY AUTOINCREMENT NOT NULL{extra}";
        // An IDENTITY column beside a primary key on another column loses its identity here and
        // gets no generated values; SQL Server fills it on each insert.
        if (ident) seed = null;
        return $"{QI(name)} {ty.Ddl}{(pk ? $" CONSTRAINT {QI(pkName)} PRIMARY KEY" : "")}{(nn || pk ? " NOT NULL" : "")}{extra}{ty.Collate}";
    }

    // CREATE TABLE for SQLite from the item list in t[s..e) (inside the parentheses).
    (string sql, long? seed) TableSql(string name, List<Tok> t, int s, int e, bool temp)
    {
        var items = Split(t, s + 1, e); string pkCol = null, pkName = "PK_" + name; List<string> pkCols = null;
        foreach (var (a, b) in items)
        {
            int k = a; string cn0 = null; if (t[k].Is("CONSTRAINT")) { cn0 = t[k + 1].T; k += 2; }
            if (!t[k].Is("PRIMARY")) continue;
            int p = k; while (!t[p].IsOp("(")) p++;
            pkCols = Split(t, p + 1, Match(t, p)).Select(x => t[x.s].T).ToList(); pkName = cn0 ?? pkName;
        }
        if (pkCols?.Count == 1) pkCol = pkCols[0];
        var defs = new List<string>(); long? seed = null;
        foreach (var (a, b) in items)
        {
            int k = a; string cn0 = null; if (t[k].Is("CONSTRAINT")) { cn0 = t[k + 1].T; k += 2; }
            var u = t[k].T.ToUpperInvariant();
            if (t[k].K == K.Id && u is "PRIMARY" or "FOREIGN" or "UNIQUE" or "CHECK")
            {
                defs.Add((cn0 != null ? $"CONSTRAINT {QI(cn0)} " : "") + Tr(t, k, b)); continue;
            }
            var d = ColSql(t, a, b, pkCol, pkName, out var sd);
            if (d.Contains("AUTOINCREMENT")) seed = sd;
            defs.Add(d);
        }
        if (seed != null) defs.RemoveAll(x => x.Contains("PRIMARY KEY ("));
        return ($"CREATE {(temp ? "TEMP " : "")}TABLE {QI(name)} ({string.Join(", ", defs)})", seed);
    }

    void Create(List<Tok> t)
    {
        int i = 2; string what = t[1].T.ToUpperInvariant();
        if (what is "UNIQUE" or "CLUSTERED" or "NONCLUSTERED" or "INDEX")
        {
            bool uq = false; i = 1; while (!t[i].Is("INDEX")) { uq |= t[i].Is("UNIQUE"); i++; }
            string ix = t[++i].T; i += 2; string tb = ReadName(t, ref i); int e = Match(t, i);
            int w2 = t.FindIndex(e, x => x.Is("WHERE")), end = w2 < 0 ? t.Count : Opt2(t, w2);
            Exec($"CREATE {(uq ? "UNIQUE " : "")}INDEX {QI(tb + "." + ix)} ON {QI(tb)} ({Tr(t, i + 1, e)}){(w2 < 0 ? "" : " " + Tr(t, w2, end))}");
        }
        else if (what == "TABLE")
        {
            string name = ReadName(t, ref i); bool temp = name.StartsWith("#");
            var (sql, seed) = TableSql(name, t, i, Match(t, i), temp);
            Exec(sql);
            if (seed is long sd && sd != 1) Exec($"INSERT INTO sqlite_sequence(name, seq) VALUES ({Q(name)}, {sd - 1})");
        }
        else if (what is "PROC" or "PROCEDURE") SaveProc(t, true);
        else if (what == "DATABASE") CreateDb(t);
        else if (what != "SCHEMA") throw new SqlErr(102, $"CREATE {what} is not supported by the SQL Server stand-in.", 15);
        ClearCache();
    }
    static int Opt2(List<Tok> t, int k) { while (k < t.Count && !t[k].Is("WITH") && !t[k].Is("ON") && !t[k].Is("INCLUDE")) k++; return k; }

    void SaveProc(List<Tok> t, bool create)
    {
        int i = 2; string name = ReadName(t, ref i);
        Exec("CREATE TABLE IF NOT EXISTS __tds_proc(name TEXT PRIMARY KEY COLLATE NOCASE, def TEXT)");
        bool exists = Scalar("SELECT count(*) FROM __tds_proc WHERE name = @p0", name) is long n && n > 0;
        if (create && exists) throw new SqlErr(2714, $"There is already an object named '{name}' in the database.");
        if (!create && !exists) throw new SqlErr(208, $"Invalid object name '{name}'.");
        ProcParts(t);
        var text = string.Join(" ", t.Select(x => x.K switch { K.Str => Q(x.T), K.QId => "[" + x.T.Replace("]", "]]") + "]", _ => x.ToString() }));
        Scalar("INSERT OR REPLACE INTO __tds_proc(name, def) VALUES (@p0, @p1)", name, text);
    }

    void CreateDb(List<Tok> t)
    {
        string name = t[2].T; int f = t.FindIndex(x => x.Is("FILENAME")), co = t.FindIndex(x => x.Is("COLLATE"));
        if (Server.DbPath(name) != null) throw new SqlErr(1801, $"Database '{name}' already exists. Choose a different database name.");
        var path = f >= 0 ? Server.NormPath(t[f + 2].T) : Path.Combine(Server.Dir, name + ".mdf");
        if (File.Exists(path)) throw new SqlErr(5170, $"Cannot create file '{path}' because it already exists. Change the file path or the file name, and retry the operation.");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var c = Server.Open(path)) { using var cmd = c.CreateCommand(); cmd.CommandText = "PRAGMA user_version = 1"; cmd.ExecuteNonQuery(); }
        Server.AddDb(name, path, co >= 0 ? t[co + 1].T : null);
    }

    void Alter(List<Tok> t)
    {
        string what = t[1].T.ToUpperInvariant();
        if (what is "PROC" or "PROCEDURE") { SaveProc(t, false); return; }
        if (what == "DATABASE")
        {
            string name = t[2].Is("CURRENT") ? db : t[2].T; int co = t.FindIndex(x => x.Is("COLLATE"));
            if (Server.DbPath(name) == null) throw new SqlErr(5011, $"User does not have permission to alter database '{name}', the database does not exist, or the database is not in a state that allows access checks.", 14);
            if (co >= 0) Server.SetCollation(name, t[co + 1].T);
            return;
        }
        // ALTER INDEX is accepted and does nothing; SQL Server rebuilds, reorganizes or disables
        // the index as asked.
        if (what == "INDEX") return;
        if (what != "TABLE") throw new SqlErr(102, $"ALTER {what} is not supported by the SQL Server stand-in.", 15);
        int i = 2; string tb = ReadName(t, ref i);
        while (i < t.Count && (t[i].Is("WITH") || t[i].Is("CHECK") && t[i + 1].Is("ADD") || t[i].Is("NOCHECK") && t[i + 1].Is("ADD"))) i++;
        var op = t[i].T.ToUpperInvariant(); ClearCache();
        if (op == "ADD")
            foreach (var (s, e) in Split(t, i + 1, t.Count))
            {
                int k = s; string cname = null; if (t[k].Is("CONSTRAINT")) { cname = t[k + 1].T; k += 2; }
                var u = t[k].K == K.Id ? t[k].T.ToUpperInvariant() : "";
                // The constraint only enters the table's CREATE text, so existing rows are not
                // checked against it; SQL Server checks them unless WITH NOCHECK is given.
                if (u is "FOREIGN" or "CHECK") EditTable(tb, l => l.Add((cname != null ? $"CONSTRAINT {QI(cname)} " : "") + Tr(t, k, e)));
                else if (u is "PRIMARY" or "UNIQUE")
                {
                    // On a table with an IDENTITY key, an added PRIMARY KEY is skipped whatever
                    // columns it names. Otherwise it becomes a unique index over columns that may
                    // hold NULL, which SQL Server refuses for a primary key.
                    if (u == "PRIMARY" && HasIdentity(tb)) continue;
                    int p = k; while (!t[p].IsOp("(")) p++;
                    Exec($"CREATE UNIQUE INDEX {QI(tb + "." + (cname ?? "UQ_" + tb))} ON {QI(tb)} ({Tr(t, p + 1, Match(t, p))})");
                }
                else if (u == "DEFAULT")
                {
                    int fo = t.FindIndex(k, x => x.Is("FOR")); string col = t[fo + 1].T, dv = Tr(t, k + 1, fo);
                    EditTable(tb, l => { int ci = l.FindIndex(x => ItemName(x) == col.ToLowerInvariant()); if (ci >= 0) l[ci] += $" DEFAULT ({dv})"; });
                }
                else
                {
                    var d = ColSql(t, s, e, null, "PK_" + tb, out _);
                    if (TableCols("main", tb).ContainsKey(t[s].T)) throw new SqlErr(2705, $"Column names in each table must be unique. Column name '{t[s].T}' in table '{tb}' is specified more than once.");
                    try { Exec($"ALTER TABLE {QI(tb)} ADD COLUMN {d}"); }
                    catch (SqliteException x) when (x.Message.Contains("Cannot add"))
                    {
                        if (d.Contains("NOT NULL") && !d.Contains("DEFAULT") && Scalar($"SELECT count(*) FROM {QI(tb)}") is long n && n > 0)
                            throw new SqlErr(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified. Column '{t[s].T}' cannot be added to non-empty table '{tb}' because it does not satisfy these conditions.");
                        EditTable(tb, l => l.Add(d));
                    }
                }
            }
        else if (op == "ALTER")
        {
            int s = i + 2; string col = t[s].T;
            var d = ColSql(t, s, t.Count, null, "PK_" + tb, out _);
            EditTable(tb, l =>
            {
                int ci = l.FindIndex(x => ItemName(x) == col.ToLowerInvariant());
                if (ci < 0) throw new SqlErr(4924, $"ALTER TABLE ALTER COLUMN failed because column '{col}' does not exist in table '{tb}'.");
                if (l[ci].Contains("AUTOINCREMENT")) return;
                // Stored values are neither converted nor checked, so ALTER COLUMN ... NOT NULL
                // succeeds over rows holding NULL, which SQL Server refuses.
                int df = l[ci].IndexOf(" DEFAULT ("); l[ci] = d + (df >= 0 ? l[ci].Substring(df).Replace(" COLLATE TRCI", "").Replace(" COLLATE TRDT", "") : "");
            });
        }
        else if (op == "DROP")
        {
            bool con = false;
            foreach (var (s0, e) in Split(t, i + 1, t.Count))
            {
                int s = s0;
                if (t[s].Is("COLUMN")) { con = false; s++; } else if (t[s].Is("CONSTRAINT")) { con = true; s++; }
                bool ifx = t[s].Is("IF"); if (ifx) s += 2;
                string n = t[s].T;
                if (!con) { try { Exec($"ALTER TABLE {QI(tb)} DROP COLUMN {QI(n)}"); } catch (SqliteException) when (ifx) { } continue; }
                if (Scalar("SELECT count(*) FROM sqlite_master WHERE type = 'index' AND name = @p0", tb + "." + n) is long c && c > 0) { Exec($"DROP INDEX {QI(tb + "." + n)}"); continue; }
                bool found = false;
                EditTable(tb, l => found = l.RemoveAll(x => x.StartsWith("CONSTRAINT " + QI(n) + " ")) > 0);
                // A constraint named inside a column definition, such as an IDENTITY column's
                // primary key, stays in place with no error; SQL Server drops it.
                if (!found && !ifx && !(Scalar("SELECT sql FROM sqlite_master WHERE name = @p0", tb) as string ?? "").Contains(QI(n))) throw new SqlErr(3728, $"'{n}' is not a constraint.");
            }
        }
        else if (op is not ("CHECK" or "NOCHECK" or "SET")) throw new SqlErr(102, $"ALTER TABLE ... {op} is not supported by the SQL Server stand-in.", 15);
    }

    static string ItemName(string item) { var tk = Tokenize(item); return tk.Count > 0 && (tk[0].K == K.QId || !ColOpts.Contains(tk[0].T)) ? tk[0].T.ToLowerInvariant() : null; }

    // Rewrites a table's CREATE text in the schema; SQLite keeps rows as they are.
    void EditTable(string tb, Action<List<string>> edit)
    {
        var sql = Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", tb) as string ?? throw new SqlErr(4902, $"Cannot find the object \"{tb}\" because it does not exist or you do not have permissions.");
        int p = sql.IndexOf('('), q = sql.LastIndexOf(')');
        var items = new List<string>(); int d = 0, st = p + 1; char qc = '\0';
        for (int k = p + 1; k < q; k++)
        {
            char c = sql[k];
            if (qc != '\0') { if (c == qc) qc = '\0'; continue; }
            if (c is '\'' or '"') qc = c; else if (c == '(') d++; else if (c == ')') d--;
            else if (c == ',' && d == 0) { items.Add(sql.Substring(st, k - st).Trim()); st = k + 1; }
        }
        items.Add(sql.Substring(st, q - st).Trim());
        edit(items);
        var ns = sql.Substring(0, p + 1) + string.Join(", ", items) + sql.Substring(q);
        Exec("SAVEPOINT tds_edit; PRAGMA writable_schema = ON");
        try
        {
            using (var c = cn.CreateCommand()) { c.CommandText = "UPDATE sqlite_master SET sql = @s WHERE type = 'table' AND name = @n COLLATE NOCASE"; c.Parameters.AddWithValue("@s", ns); c.Parameters.AddWithValue("@n", tb); c.ExecuteNonQuery(); }
            Exec("PRAGMA writable_schema = RESET"); Exec($"SELECT * FROM {QI(tb)} LIMIT 0"); Exec("RELEASE tds_edit");
        }
        catch (SqliteException x)
        {
            Exec("ROLLBACK TO tds_edit; RELEASE tds_edit; PRAGMA writable_schema = RESET");
            throw new SqlErr(50000, "Stand-in: the table change was refused: " + x.Message);
        }
        finally { Exec("PRAGMA writable_schema = OFF"); ClearCache(); }
    }

    void Drop(List<Tok> t)
    {
        string what = t[1].T.ToUpperInvariant(); int i = 2; bool ifx = false;
        if (t[i].Is("IF")) { ifx = true; i += 2; }
        ClearCache();
        if (what == "INDEX")
        {
            foreach (var (s, e) in Split(t, i, t.Count))
            {
                string ix, tb; int on = t.FindIndex(s, x => x.Is("ON"));
                if (on >= 0 && on < e) { ix = t[on - 1].T; int k = on + 1; tb = ReadName(t, ref k); } else { ix = t[e - 1].T; tb = t[e - 3].T; }
                if (Scalar("SELECT count(*) FROM sqlite_master WHERE type = 'index' AND name = @p0", tb + "." + ix) is long n && n == 0)
                { if (ifx) continue; throw new SqlErr(3701, $"Cannot drop the index '{tb}.{ix}', because it does not exist or you do not have permission."); }
                Exec($"DROP INDEX {QI(tb + "." + ix)}");
            }
            return;
        }
        foreach (var (s, e) in Split(t, i, t.Count))
        {
            int k = s; string n = ReadName(t, ref k);
            try
            {
                switch (what)
                {
                    case "TABLE": Exec($"DROP TABLE {(ifx ? "IF EXISTS " : "")}{QI(n)}"); break;
                    case "PROC": case "PROCEDURE":
                        if ((HasProcTable() ? Scalar("DELETE FROM __tds_proc WHERE name = @p0 RETURNING 1", n) : null) == null && !ifx) throw new SqlErr(3701, $"Cannot drop the procedure '{n}', because it does not exist or you do not have permission.");
                        break;
                    case "DATABASE":
                        if (n.Equals(db, StringComparison.OrdinalIgnoreCase) || n.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlErr(3702, $"Cannot drop database \"{n}\" because it is currently in use.");
                        var p = Server.DbPath(n);
                        if (p == null) { if (ifx) break; throw new SqlErr(3701, $"Cannot drop the database '{n}', because it does not exist or you do not have permission."); }
                        Server.RemoveDb(n); foreach (var x in new[] { "", "-wal", "-shm" }) File.Delete(p + x);
                        break;
                    // DROP SCHEMA does nothing and never fails here; SQL Server refuses a schema
                    // that does not exist or still holds objects.
                    case "SCHEMA": break;
                    default: throw new SqlErr(102, $"DROP {what} is not supported by the SQL Server stand-in.", 15);
                }
            }
            catch (SqliteException ex) when (ex.Message.Contains("no such")) { throw new SqlErr(3701, $"Cannot drop the {what.ToLowerInvariant()} '{n}', because it does not exist or you do not have permission."); }
        }
    }

    // ---- catalog
    Dictionary<string, Dictionary<string, SqlType>> colCache = new(StringComparer.OrdinalIgnoreCase);
    List<(string name, string sql)> tableList;
    void ClearCache() { colCache.Clear(); tableList = null; }

    List<(string name, string sql)> Tables()
    {
        if (tableList != null) return tableList;
        var l = new List<(string, string)>();
        using var c = cn.CreateCommand();
        c.CommandText = "SELECT name, sql FROM sqlite_master WHERE type IN ('table','view') UNION ALL SELECT name, sql FROM sqlite_temp_master WHERE type = 'table'";
        using (var r = c.ExecuteReader()) while (r.Read()) if (!r.GetString(0).StartsWith("sqlite_") && !r.GetString(0).StartsWith("__tds")) l.Add((r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1)));
        return tableList = l;
    }

    Dictionary<string, SqlType> TableCols(string schema, string table)
    {
        var key = (schema ?? "main") + "." + table;
        if (colCache.TryGetValue(key, out var d)) return d;
        d = new(StringComparer.OrdinalIgnoreCase);
        using var c = cn.CreateCommand(); c.CommandText = $"SELECT name, type FROM pragma_table_info({Q(table)}, {Q(schema ?? "main")})";
        using (var r = c.ExecuteReader()) while (r.Read()) { var ty = SqlType.Parse(r.IsDBNull(1) ? "" : r.GetString(1)); if (ty != null) d[r.GetString(0)] = ty; }
        return colCache[key] = d;
    }

    SqlType ColType(string col)
    {
        foreach (var (n, sql) in Tables())
            if (TableCols(sql.StartsWith("CREATE TEMP") ? "temp" : "main", n).TryGetValue(col, out var ty)) return ty;
        return null;
    }

    bool HasIdentity(string tb) => tb != null && Tables().Any(x => x.name.Equals(tb, StringComparison.OrdinalIgnoreCase) && x.sql.Contains("AUTOINCREMENT"));

    string IdentCurrent(string tb)
    {
        tb = tb?.Replace("[", "").Replace("]", ""); tb = tb?.Substring(tb.LastIndexOf('.') + 1);
        if (!HasIdentity(tb)) return "NULL";
        // Before any row is inserted, this gives 1 for seed 1 and the seed minus one otherwise, so
        // IDENTITY(100,1) gives 99; SQL Server gives the seed itself.
        return (Scalar("SELECT seq FROM main.sqlite_sequence WHERE name = @p0 COLLATE NOCASE", tb) ?? 1L).ToString();
    }

    /// <summary>
    /// Ids are a hash of the lowercased name, so a table and a procedure with the same name share
    /// an id, and a recreated table keeps its id; SQL Server assigns a new id to each object it
    /// creates.
    /// </summary>
    static int ObjId(string n) { uint h = 2166136261; foreach (var ch in n.ToLowerInvariant()) h = (h ^ ch) * 16777619; return (int)(h & 0x3FFFFFFF) + 100000; }

    string ObjectId(string n, string type)
    {
        if (n == null) return "NULL";
        n = n.Replace("[", "").Replace("]", ""); n = n.Substring(n.LastIndexOf('.') + 1);
        bool tab = Tables().Any(x => x.name.Equals(n, StringComparison.OrdinalIgnoreCase)), proc = HasProcTable() && Scalar("SELECT count(*) FROM __tds_proc WHERE name = @p0", n) is long c && c > 0;
        // Any type but P matches tables, so OBJECT_ID('T', 'V') gives table T's id here, where SQL
        // Server gives NULL.
        bool ok = type?.Trim().ToUpperInvariant() switch { null or "" => tab || proc, "P" => proc, _ => tab };
        return ok ? ObjId(n).ToString() : "NULL";
    }

    /// <summary>
    /// Answers are fixed: MachineName and ServerName are always localhost whatever host runs this,
    /// while SQL Server reports its own machine.
    /// </summary>
    static string ServerProp(string p) => p?.ToLowerInvariant() switch
    {
        "productversion" => Q("15.0.2000.5"), "productlevel" => Q("RTM"), "edition" => Q("Express Edition (64-bit)"), "engineedition" => "4",
        "machinename" or "servername" => Q("localhost"), "instancename" => Q("MSSQLLocalDB"), "collation" => Q(Server.DefaultCollation), "islocaldb" => "1",
        "isfulltextinstalled" or "isclustered" or "ishadrenabled" or "isintegratedsecurityonly" => "0", "productmajorversion" => Q("15"), _ => "NULL"
    };

    static string DbProp(string dbn, string p) => Server.DbPath(dbn ?? "") == null ? null : p?.ToLowerInvariant() switch
    {
        "collation" => Server.Collation(dbn), "status" => "ONLINE", "recovery" => "SIMPLE", "updateability" => "READ_WRITE", "useraccess" => "MULTI_USER", "version" => "904", _ => null
    };

    // ---- system views, built as temp tables before the statement that reads them
    const string N = "nvarchar(128) COLLATE TRCI";
    void RefreshViews()
    {
        foreach (var v in needViews)
        {
            string cols; var rows = new List<object[]>();
            var tabs = Tables().Where(x => x.sql.StartsWith("CREATE TABLE")).Select(x => x.name).ToList();
            var procs = new List<string>();
            if (v is "sys_objects" or "sys_procedures" && HasProcTable()) { using var c = cn.CreateCommand(); c.CommandText = "SELECT name FROM __tds_proc"; using var r = c.ExecuteReader(); while (r.Read()) procs.Add(r.GetString(0)); }
            switch (v)
            {
                case "sys_databases":
                    cols = $"name {N}, database_id int, collation_name {N}, compatibility_level tinyint, state tinyint, state_desc nvarchar(60), is_read_committed_snapshot_on bit";
                    rows.AddRange(Server.Dbs().Select((x, k) => new object[] { x.name, k + 1, x.coll, 150, 0, "ONLINE", 0 })); break;
                case "sys_objects": case "sys_tables": case "sys_procedures":
                    cols = $"name {N}, object_id int, schema_id int, parent_object_id int, type char(2) COLLATE TRCI, type_desc nvarchar(60)";
                    // Only user tables and procedures are listed; views, constraints and indexes,
                    // which SQL Server's sys.objects also lists, are absent.
                    if (v != "sys_procedures") rows.AddRange(tabs.Select(x => new object[] { x, ObjId(x), 1, 0, "U", "USER_TABLE" }));
                    if (v != "sys_tables") rows.AddRange(procs.Select(x => new object[] { x, ObjId(x), 1, 0, "P", "SQL_STORED_PROCEDURE" })); break;
                case "is_tables":
                    cols = $"TABLE_CATALOG {N}, TABLE_SCHEMA {N}, TABLE_NAME {N}, TABLE_TYPE varchar(10)";
                    rows.AddRange(tabs.Select(x => new object[] { db, "dbo", x, "BASE TABLE" })); break;
                case "is_columns":
                    cols = $"TABLE_CATALOG {N}, TABLE_SCHEMA {N}, TABLE_NAME {N}, COLUMN_NAME {N}, ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE {N}, CHARACTER_MAXIMUM_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int";
                    foreach (var n in tabs)
                    {
                        using var c = cn.CreateCommand(); c.CommandText = $"SELECT cid, name, type, \"notnull\" OR pk, dflt_value FROM pragma_table_info({Q(n)})";
                        using var r = c.ExecuteReader();
                        while (r.Read())
                        {
                            var ty = SqlType.Parse(r.GetString(2)) ?? SqlType.Int;
                            rows.Add(new object[] { db, "dbo", n, r.GetString(1), r.GetInt64(0) + 1, r.IsDBNull(4) ? null : "(" + r.GetString(4) + ")", r.GetInt64(3) == 1 ? "NO" : "YES", ty.Name, ty.IsText || ty.IsBin ? ty.Len : null, ty.IsNum ? ty.Prec : null, ty.IsNum ? ty.Scale : null });
                        }
                    }
                    break;
                case "sys_schemas": cols = $"name {N}, schema_id int"; rows.Add(new object[] { "dbo", 1 }); break;
                // These views are created empty, all with the same six columns, so sys.columns and
                // sys.indexes always read no rows here, unlike SQL Server.
                case "sys_columns": case "sys_default_constraints": case "sys_check_constraints": case "sys_foreign_keys": case "sys_indexes": case "sys_backup_devices":
                    cols = $"name {N}, object_id int, parent_object_id int, parent_column_id int, column_id int, physical_name nvarchar(260)"; break;
                default: throw new SqlErr(208, $"Invalid object name '{v.Replace("sys_", "sys.").Replace("is_", "INFORMATION_SCHEMA.")}' (not provided by the stand-in).");
            }
            Exec($"DROP TABLE IF EXISTS temp.{QI(v)}; CREATE TEMP TABLE {QI(v)} ({cols})");
            foreach (var row in rows)
            {
                using var c = cn.CreateCommand();
                c.CommandText = $"INSERT INTO temp.{QI(v)} VALUES ({string.Join(", ", row.Select((_, k) => "@p" + k))})";
                for (int k = 0; k < row.Length; k++) c.Parameters.AddWithValue("@p" + k, Val.ToDb(row[k]));
                c.ExecuteNonQuery();
            }
            ClearCache();
        }
    }
}
