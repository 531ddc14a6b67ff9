// Stands in for SQL Server / LocalDB: one client connection (login, batches, RPC, transactions) and statement execution on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using static TSql;

sealed class Var { public SqlType T; public object V; public string Table; }
sealed class Scope { public Dictionary<string, Var> V = new(StringComparer.OrdinalIgnoreCase); public List<string> Tables = new(); }
sealed class Ret : Exception { }

sealed partial class Session
{
    readonly TcpClient tcp; readonly Packets io;
    string db, loginDb; SqliteConnection cn; Scope scope;
    int tranCount, procDepth, tvSeq; long tranId, lastIdent, rowCount;
    bool noCount; Wr w; int lastDone = -1;
    volatile bool busy, attn; System.Threading.Timer watch;

    // While a request runs, an attention packet from the client interrupts SQLite.
    void Watch()
    {
        try
        {
            var b = new byte[1];
            if (!busy || attn || !tcp.Client.Poll(0, SelectMode.SelectRead)) return;
            if (tcp.Available == 0 || tcp.Client.Receive(b, 0, 1, SocketFlags.Peek) == 1 && b[0] == 6)
            { attn = true; Server.Log("attention"); SQLitePCL.raw.sqlite3_interrupt(cn.Handle); }
        }
        catch { }
    }

    public Session(TcpClient c) { tcp = c; io = new Packets(c.GetStream()); }

    public void Run()
    {
        try
        {
            var msg = io.Read(out var type, out _);
            if (type == 18) { PreLogin(); msg = io.Read(out type, out _); }
            if (msg == null || type != 16 || !Login(msg)) return;
            watch = new System.Threading.Timer(_ => Watch(), null, 200, 200);
            while ((msg = io.Read(out type, out var status)) != null)
            {
                w = new Wr(); lastDone = -1; busy = type != 6;
                if ((status & 0x08) != 0) Reset();
                try
                {
                    switch (type)
                    {
                        case 1: Batch(msg); break;
                        case 3: Rpc(msg); break;
                        case 14: Tm(msg); break;
                        case 6: attn = false; w = new Wr(); Done(0x20, 0, 0, 0xFD); break;
                        // Bulk load (packet type 7) and every other type not handled above end in
                        // error 50000 here, while SQL Server accepts bulk load.
                        default: throw new SqlErr(50000, $"Packet type {type} is not supported by the stand-in.");
                    }
                }
                catch (Exception e) { Error(e); Done(2, 0, 0, 0xFD); }
                busy = false; Flush();
            }
        }
        catch (IOException) { }
        catch (Exception e) { Server.Log("session: " + e); }
        finally { watch?.Dispose(); cn?.Dispose(); tcp.Close(); }
    }

    void Flush()
    {
        if (lastDone >= 0 && lastDone == w.M.Length - 13) w.M.GetBuffer()[lastDone + 1] &= 0xFE;
        io.Send(4, w.M.ToArray());
    }

    void PreLogin()
    {
        var b = new MemoryStream(); byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int off = data.Length * 5 + 1;
        for (int k = 0; k < data.Length; k++) { b.Write(new[] { (byte)k, (byte)(off >> 8), (byte)off, (byte)(data[k].Length >> 8), (byte)data[k].Length }); off += data[k].Length; }
        b.WriteByte(0xFF); foreach (var d in data) b.Write(d);
        io.Send(4, b.ToArray());
    }

    bool Login(byte[] b)
    {
        string F(int at) => Encoding.Unicode.GetString(b, BitConverter.ToUInt16(b, at), BitConverter.ToUInt16(b, at + 2) * 2);
        int size = BitConverter.ToInt32(b, 8);
        string name = F(68), attach = F(82);
        w = new Wr(); lastDone = -1;
        Server.Log($"login user={F(40)} app={F(48)} db={name} attach={attach}");
        // No password is checked and the user name is only logged, so every login succeeds if the
        // database resolves; SQL Server authenticates the login first.
        try
        {
            if (attach != "")
            {
                var path = Server.NormPath(attach);
                if (name == "") name = Path.GetFileNameWithoutExtension(path);
                // The catalog belongs to the file that attaches it: a missing file frees the name for its creation.
                if (!File.Exists(path) && Server.DbPath(name) != null) Server.RemoveDb(name);
                if (!File.Exists(path)) throw new SqlErr(1832, $"Unable to Attach database file as database '{name}'. Cannot attach the file '{attach}' as database '{name}'.", 14);
                if (Server.DbPath(name) != path) Server.AddDb(name, path, null);
            }
            if (name == "") name = "master";
            var p = Server.DbPath(name) ?? throw new SqlErr(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.", 11);
            cn = Server.Open(p); db = loginDb = name;
        }
        catch (Exception e) { Error(e); Done(2, 0, 0, 0xFD); Flush(); return false; }
        size = size < 512 || size > 32767 ? 4096 : size;
        Env(1, db, "master"); Info(5701, $"Changed database context to '{db}'.");
        w.U8(0xE3); w.U16(8); w.U8(7); w.U8(5); w.Bytes(Wr.Collation); w.U8(0);
        Env(2, "us_english", "");
        var prog = "Microsoft SQL Server";
        w.U8(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4); w.U8(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVar(prog); w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        Env(4, size.ToString(), "4096");
        Done(0, 0, 0, 0xFD);
        Flush(); io.Size = size;
        return true;
    }

    void Reset()
    {
        if (tranCount > 0) { tranCount = 0; try { Cmd("ROLLBACK").ExecuteNonQuery(); } catch { } }
        w.U8(0xE3); w.U16(3); w.U8(18); w.U8(0); w.U8(0);
        if (!db.Equals(loginDb, StringComparison.OrdinalIgnoreCase)) { cn.Dispose(); cn = Server.Open(Server.DbPath(loginDb)); db = loginDb; }
        noCount = false; lastIdent = 0; ClearCache();
    }

    static int HeadersLen(byte[] b) => b.Length >= 4 ? BitConverter.ToInt32(b, 0) : 0;

    void Batch(byte[] b)
    {
        int h = HeadersLen(b); var sql = Encoding.Unicode.GetString(b, h, b.Length - h);
        Server.Log("batch: " + sql); procDepth = 0;
        RunBatch(sql, new Scope());
        if (lastDone < 0) Done(0, 0, 0, 0xFD);
    }

    void Rpc(byte[] b)
    {
        var r = new Rd(b, HeadersLen(b));
        while (r.More)
        {
            int nl = r.U16();
            string name = nl == 0xFFFF ? r.U16() switch { 10 => "sp_executesql", 13 => "sp_prepexec", 12 => "sp_execute", 11 => "sp_prepare", 15 => "sp_unprepare", var id => "sp_" + id } : r.Ucs(nl);
            r.U16();
            var ps = new List<(string n, SqlType t, object v)>();
            while (r.More && r.B[r.P] is not (0x80 or 0xFF or 0xFE)) { var pn = r.BVar(); r.U8(); var (t, v) = r.Param(); ps.Add((pn, t, Val.ToDb(v))); }
            Server.Log($"rpc {name}: " + string.Join(" | ", ps.Select(p => $"{p.n}={p.v}")));
            int st = 0; procDepth = 1;
            try { RunProc(name, ps); } catch (Exception e) { Error(e); st = 2; }
            w.U8(0x79); w.I32(st == 0 ? 0 : -6);
            Done(st | (r.More ? 1 : 0), 0, 0, 0xFE);
            if (r.More) r.U8();
        }
    }

    void Tm(byte[] b)
    {
        var r = new Rd(b, HeadersLen(b)); int type = r.U16();
        Server.Log("tm " + type);
        switch (type)
        {
            case 5: r.U8(); r.BVar(); TBegin(); break;
            case 7: { r.BVar(); int f = r.U8(); TCommit(); if ((f & 1) != 0) TBegin(); break; }
            case 8: { var n = r.BVar(); int f = r.More ? r.U8() : 0; TRollback(n == "" ? null : n); if ((f & 1) != 0) TBegin(); break; }
            case 9: TSave(r.BVar()); break;
            default: throw new SqlErr(50000, $"Transaction request {type} is not supported by the stand-in.");
        }
        Done(0, 0, 0, 0xFD);
    }

    // ---- response tokens
    void Done(int status, int cmd, long count, int token = 0)
    {
        if (token == 0) token = procDepth > 0 ? 0xFF : 0xFD;
        if (token != 0xFE) { lastDone = (int)w.M.Length; status |= 1; }
        w.U8(token); w.U16(status); w.U16(cmd); w.I64(count);
    }
    void Env(int type, string nv, string ov) { w.U8(0xE3); w.U16(3 + 2 * (nv.Length + ov.Length)); w.U8(type); w.BVar(nv); w.BVar(ov); }
    void EnvTran(int type, bool begin)
    {
        var id = BitConverter.GetBytes(tranId);
        w.U8(0xE3); w.U16(11); w.U8(type);
        if (begin) { w.U8(8); w.Bytes(id); w.U8(0); } else { w.U8(0); w.U8(8); w.Bytes(id); }
    }
    void Info(int num, string msg, int cls = 0, int token = 0xAB)
    {
        var pw = new Wr(); pw.I32(num); pw.U8(1); pw.U8(cls); pw.USVar(msg); pw.BVar("localhost"); pw.BVar(""); pw.I32(1);
        w.U8(token); w.U16((int)pw.M.Length); w.Bytes(pw.M.ToArray());
    }
    void Error(Exception e)
    {
        var x = e as SqlErr ?? (e is SqliteException se ? Map(se, null) : new SqlErr(50000, "Stand-in error: " + e.Message));
        Server.Log($"error {x.Num}: {x.Message}");
        Info(x.Num, x.Message, x.Class, 0xAA);
    }

    void SendRows(List<(string name, SqlType t)> cols, List<object[]> rows)
    {
        var plp = cols.Select(c => Wr.Plp(c.t)).ToArray();
        w.U8(0x81); w.U16(cols.Count);
        for (int k = 0; k < cols.Count; k++) { w.I32(0); w.U16(cols[k].t.Name == "timestamp" ? 0 : 1); w.TypeInfo(cols[k].t, plp[k]); w.BVar(cols[k].name); }
        foreach (var row in rows) { w.U8(0xD1); for (int k = 0; k < cols.Count; k++) w.Value(cols[k].t, row[k], plp[k]); }
    }

    // ---- execution
    public SqliteCommand Cmd(string sql)
    {
        var c = cn.CreateCommand(); c.CommandText = sql;
        foreach (var v in usedVars)
        {
            object val = v switch { "__rowcount" => rowCount, "__ident" => lastIdent == 0 ? null : lastIdent, "__trancount" => (long)tranCount, _ => Find(v)?.V };
            c.Parameters.AddWithValue("@" + v.ToLowerInvariant(), val ?? DBNull.Value);
        }
        return c;
    }
    void Exec(string sql) { using var c = cn.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }
    object Scalar(string sql, params object[] ps)
    {
        using var c = Cmd(sql);
        for (int k = 0; k < ps.Length; k++) c.Parameters.AddWithValue("@p" + k, ps[k] ?? DBNull.Value);
        var v = c.ExecuteScalar(); return v is DBNull ? null : v;
    }
    object Eval(List<Tok> t, int s, int e)
    {
        if (e - s == 1 && t[s].K == K.Str) return t[s].T;
        var sql = "SELECT " + Tr(t, s, e); RefreshViews(); return Scalar(sql);
    }
    Var Find(string n) => scope != null && scope.V.TryGetValue(n, out var v) ? v : null;

    void RunBatch(string sql, Scope sc)
    {
        var outer = scope; scope = sc;
        try { foreach (var n in Parser.Parse(Tokenize(sql))) Run(n); }
        catch (Ret) { }
        finally { foreach (var tb in sc.Tables) try { Exec($"DROP TABLE IF EXISTS temp.{QI(tb)}"); } catch { } if (sc.Tables.Count > 0) ClearCache(); scope = outer; }
    }

    void Run(Node n)
    {
        switch (n.Kind)
        {
            case "BLOCK": foreach (var c in n.Body) Run(c); break;
            case "IF": if (Cond(n.T)) Run(n.A); else if (n.B != null) Run(n.B); break;
            case "WHILE": while (Cond(n.T)) { if (attn) throw new SqlErr(3617, "Cancelled by the client."); Run(n.A); } break;
            default: Stmt(n.T); break;
        }
    }
    bool Cond(List<Tok> t) { var sql = $"SELECT CASE WHEN {Tr(t)} THEN 1 ELSE 0 END"; RefreshViews(); return Convert.ToInt64(Scalar(sql)) == 1; }

    void Stmt(List<Tok> t)
    {
        needViews.Clear(); usedVars.Clear(); aliases = null;
        if (t.Count == 0) return;
        switch (t[0].K == K.Id ? t[0].T.ToUpperInvariant() : "")
        {
            case "SELECT": case "WITH": case "INSERT": case "UPDATE": case "DELETE": Dml(t); break;
            case "DECLARE": Declare(t); break;
            case "SET": Set(t); break;
            case "EXEC": case "EXECUTE": ExecStmt(t); break;
            case "CREATE": Create(t); Done(0, 0, 0); break;
            case "ALTER": Alter(t); Done(0, 0, 0); break;
            case "DROP": Drop(t); Done(0, 0, 0); break;
            case "BEGIN": TBegin(); Done(0, 0, 0); break;
            case "COMMIT": TCommit(); Done(0, 0, 0); break;
            case "ROLLBACK": TRollback(t.Count > 1 && !t[^1].Is("TRAN") && !t[^1].Is("TRANSACTION") && !t[^1].Is("WORK") ? t[^1].T : null); Done(0, 0, 0); break;
            case "SAVE": TSave(t[^1].T); Done(0, 0, 0); break;
            case "USE": UseDb(t[1].T); Done(0, 0, 0); break;
            case "BACKUP": Backup(t); Done(0, 0, 0); break;
            case "TRUNCATE": { var n = t[^1].T; Exec($"DELETE FROM {QI(n)}"); try { Exec($"DELETE FROM sqlite_sequence WHERE name = {Q(n)}"); } catch { } Done(0, 0, 0); break; }
            case "PRINT": Info(0, Eval(t, 1, t.Count)?.ToString() ?? ""); break;
            case "RETURN": throw new Ret();
            // The error is always number 50000, its message is the first string literal as
            // written, with no argument substitution, and the statement always stops the batch.
            // SQL Server uses the number given to THROW, applies RAISERROR's severity and format
            // arguments, and treats a RAISERROR with severity 10 or lower as a message only.
            case "RAISERROR": case "THROW": throw new SqlErr(50000, t.FirstOrDefault(x => x.K == K.Str)?.T ?? "error");
            default: throw new SqlErr(102, $"Incorrect syntax near '{t[0]}' (statement not supported by the SQL Server stand-in).", 15);
        }
    }

    string TargetTable(List<Tok> t)
    {
        int i = 1; while (i < t.Count && (t[i].Is("INTO") || t[i].Is("FROM") || t[i].Is("TOP"))) i++;
        while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2;
        return i < t.Count ? (t[i].K == K.Var ? Find(t[i].T)?.Table : t[i].T) : null;
    }

    void Dml(List<Tok> t)
    {
        if (t[0].Is("INSERT") || t[0].Is("UPDATE")) AssignTypes(t);
        int sel = t.FindIndex(x => x.Is("SELECT")), d = 0;
        for (int k = 0; k < t.Count; k++) { if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--; else if (d == 0 && t[k].Is("SELECT")) { sel = k; break; } }
        bool query = t[0].Is("SELECT") || t[0].Is("WITH");
        if (query && sel >= 0 && sel + 2 < t.Count && t[sel + 1].K == K.Var && t[sel + 2].IsOp("=")) { SelectAssign(t, sel); return; }
        var sql = Tr(t); RefreshViews();
        using var c = Cmd(sql);
        try
        {
            using var r = c.ExecuteReader();
            if (r.FieldCount == 0)
            {
                rowCount = Math.Max(r.RecordsAffected, 0);
                string u = t[0].T.ToUpperInvariant();
                if (u == "INSERT" && rowCount > 0 && HasIdentity(TargetTable(t))) lastIdent = Convert.ToInt64(Scalar("SELECT last_insert_rowid()"));
                Done(noCount ? 0 : 0x10, u switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0xC1 }, rowCount);
                return;
            }
            Aliases(t);
            var items = sel >= 0 ? Items(t, sel) : new List<(int s, int e, string alias)>();
            int fc = r.FieldCount, star = items.FindIndex(x => t[x.e - 1].IsOp("*"));
            bool direct = items.Count == fc;
            var schema = r.GetSchemaTable(); var cols = new List<(string, SqlType)>();
            for (int k = 0; k < fc; k++)
            {
                var sr = schema.Rows[k]; string bt = sr["BaseTableName"] as string, bc = sr["BaseColumnName"] as string;
                SqlType ty = bt != null && bc != null ? TableCols(sr["BaseCatalogName"] as string, bt).GetValueOrDefault(bc) : null;
                string name = r.GetName(k);
                int ii = direct ? k : -1, after = items.Count - 1 - star;
                if (!direct && star >= 0) ii = k < star ? k : k >= fc - after ? items.Count - (fc - k) : -1;
                if (ii >= 0 && ii < items.Count && ii != star)
                {
                    var it = items[ii];
                    if (it.alias != null) name = it.alias;
                    else if (bt == null && !(t[it.e - 1].IsName && (it.e - it.s == 1 || t[it.e - 2].IsOp(".")))) name = "";
                    ty ??= Infer(t, it.s, it.e);
                }
                else if (bt == null && !direct && star < 0) name = "";
                cols.Add((name, ty));
            }
            var rows = new List<object[]>();
            while (r.Read()) { var v = new object[fc]; for (int k = 0; k < fc; k++) v[k] = r.GetValue(k); rows.Add(v); }
            for (int k = 0; k < fc; k++)
            {
                var ty = cols[k].Item2;
                if (ty == null)
                {
                    var f = rows.Select(x => x[k]).FirstOrDefault(x => x is not DBNull);
                    // A column whose type is unknown takes it from the first non-null value, and a
                    // column of all NULLs or no rows is reported as int; SQL Server reports the
                    // type of the expression itself.
                    ty = f switch { long => rows.All(x => x[k] is not long l || (l >= int.MinValue && l <= int.MaxValue)) ? SqlType.Int : SqlType.Of("bigint"), double => SqlType.Of("float"), byte[] => SqlType.Of("varbinary", -1), string => SqlType.NVarChar, _ => SqlType.Int };
                }
                if ((ty.IsText || ty.IsBin) && ty.Len > 0)
                {
                    int max = rows.Count == 0 ? 0 : rows.Max(x => x[k] is string s ? s.Length : x[k] is byte[] bb ? bb.Length : 0);
                    if (max > ty.Len) ty = SqlType.Of(ty.Name, max > 4000 ? -1 : max);
                }
                cols[k] = (cols[k].Item1, ty);
                foreach (var row in rows) row[k] = Val.ToNet(row[k], ty);
            }
            SendRows(cols, rows);
            rowCount = rows.Count;
            Done(noCount ? 0 : 0x10, 0xC1, rows.Count);
        }
        catch (SqliteException e) { throw Map(e, t); }
    }

    void SelectAssign(List<Tok> t, int sel)
    {
        var items = Items(t, sel); var nt = new List<Tok>(t.Take(sel + 1)); var targets = new List<string>();
        int end = items[^1].e;
        foreach (var it in items)
        {
            targets.Add(t[it.s].T);
            if (nt.Count > sel + 1) nt.Add(new Tok { K = K.Op, T = "," });
            nt.AddRange(t.Skip(it.s + 2).Take(it.e - it.s - 2));
        }
        nt.AddRange(t.Skip(end));
        var sql = Tr(nt); RefreshViews();
        using var c = Cmd(sql); using var r = c.ExecuteReader(); long n = 0;
        while (r.Read()) { n++; for (int k = 0; k < targets.Count; k++) Assign(targets[k], r.GetValue(k)); }
        rowCount = n;
    }

    void Assign(string name, object v)
    {
        var x = Find(name) ?? throw new SqlErr(137, $"Must declare the scalar variable \"@{name}\".", 15);
        x.V = Conv(v, x.T);
    }
    static object Conv(object v, SqlType t)
    {
        if (v == null || v is DBNull) return null;
        var d = t == null ? v : Val.ToDb(Val.ToNet(v, t)); return d is DBNull ? null : d;
    }

    void Declare(List<Tok> t)
    {
        foreach (var (s, e) in Split(t, 1, t.Count))
        {
            string n = t[s].T; int k = s + 1; if (t[k].Is("AS")) k++;
            if (t[k].Is("TABLE"))
            {
                var tn = $"tv{++tvSeq}_{n}";
                Exec(TableSql(tn, t, k + 1, Match(t, k + 1), true).sql);
                scope.V[n] = new Var { Table = tn }; scope.Tables.Add(tn); ClearCache(); continue;
            }
            int eq = k; while (eq < e && !t[eq].IsOp("=")) eq++;
            var ty = SqlType.Parse(Text(t, k, eq)) ?? throw new SqlErr(2715, $"Cannot find data type {Text(t, k, eq)}.");
            scope.V[n] = new Var { T = ty };
            if (eq < e) scope.V[n].V = Conv(Eval(t, eq + 1, e), ty);
        }
    }

    void Set(List<Tok> t)
    {
        if (t.Count > 2 && t[1].K == K.Var)
        {
            var e = t.Skip(3).ToList();
            if (t[2].T.Length == 2) e = new List<Tok> { new Tok { K = K.Var, T = t[1].T }, new Tok { K = K.Op, T = t[2].T.Substring(0, 1) }, new Tok { K = K.Op, T = "(" } }.Concat(e).Append(new Tok { K = K.Op, T = ")" }).ToList();
            object v = Eval(e, 0, e.Count);
            Assign(t[1].T, v); rowCount = 1; return;
        }
        if (t.Count > 2 && t[1].Is("NOCOUNT")) noCount = t[2].Is("ON");
    }

    // ---- procedures
    void ExecStmt(List<Tok> t)
    {
        int i = 1;
        if (t[i].IsOp("(")) { int e = Match(t, i); var s = Eval(t, i + 1, e)?.ToString(); procDepth++; try { RunBatch(s, new Scope()); } finally { procDepth--; } return; }
        string ret = null; if (t[i].K == K.Var && t[i + 1].IsOp("=")) { ret = t[i].T; i += 2; }
        while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2;
        string name = t[i++].T;
        var args = new List<(string n, SqlType t, object v)>();
        foreach (var (s, e0) in Split(t, i, t.Count))
        {
            // OUTPUT is dropped and nothing is copied back to the caller's variables after the
            // call, unlike SQL Server, which writes output parameters back.
            int e = e0; if (t[e - 1].Is("OUTPUT") || t[e - 1].Is("OUT")) e--;
            string an = null; int k = s; if (t[k].K == K.Var && k + 1 < e && t[k + 1].IsOp("=")) { an = "@" + t[k].T; k += 2; }
            if (e - k == 1 && t[k].Is("DEFAULT")) continue;
            if (e - k == 1 && t[k].K == K.Var) { var x = Find(t[k].T) ?? throw new SqlErr(137, $"Must declare the scalar variable \"@{t[k].T}\".", 15); args.Add((an, x.T, x.V)); }
            else args.Add((an, null, e - k == 1 && t[k].IsName ? t[k].T : Eval(t, k, e)));
        }
        procDepth++;
        try { RunProc(name, args); } finally { procDepth--; }
        // The variable always gets 0, since RETURN carries no value here; SQL Server gives it the
        // value of the procedure's RETURN.
        if (ret != null) Assign(ret, 0L);
    }

    void RunProc(string name, List<(string n, SqlType t, object v)> args)
    {
        name = name.Replace("[", "").Replace("]", ""); name = name.Substring(name.LastIndexOf('.') + 1);
        switch (name.ToLowerInvariant())
        {
            case "sp_executesql":
                {
                    var sc = new Scope(); int k = 1;
                    if (args.Count > 1 && (args[1].n is "" or null or "@params") && args[1].v is string decl)
                    {
                        k = 2;
                        var dt = Tokenize(decl);
                        foreach (var (s, e) in Split(dt, 0, dt.Count)) { int x = s + 1; while (x < e && !dt[x].Is("OUTPUT") && !dt[x].Is("OUT") && !dt[x].IsOp("=")) x++; sc.V[dt[s].T] = new Var { T = SqlType.Parse(Text(dt, s + 1, x)) }; }
                    }
                    for (int j = k; j < args.Count; j++)
                    {
                        var an = args[j].n?.TrimStart('@'); if (string.IsNullOrEmpty(an)) an = sc.V.Keys.ElementAtOrDefault(j - k);
                        if (an == null) continue;
                        if (!sc.V.TryGetValue(an, out var x)) sc.V[an] = x = new Var { T = args[j].t };
                        x.V = Conv(args[j].v, x.T ?? args[j].t);
                    }
                    RunBatch(args[0].v as string ?? "", sc); return;
                }
            case "sp_dropdevice": throw new SqlErr(15012, $"The device '{args.FirstOrDefault().v}' does not exist. Use sys.backup_devices to show available devices.");
        }
        var def = HasProcTable() ? Scalar("SELECT def FROM __tds_proc WHERE name = @p0", name) as string : null;
        if (def == null) throw new SqlErr(2812, $"Could not find stored procedure '{name}'.");
        var (ps, body) = ProcParts(Tokenize(def));
        var scp = new Scope();
        for (int k = 0; k < ps.Count; k++)
        {
            var p = ps[k]; int ai = args.FindIndex(a => string.Equals(a.n, "@" + p.name, StringComparison.OrdinalIgnoreCase));
            if (ai < 0 && k < args.Count && string.IsNullOrEmpty(args[k].n)) ai = k;
            object v = ai >= 0 ? args[ai].v : p.dflt != null ? p.dflt() : throw new SqlErr(201, $"Procedure or function '{name}' expects parameter '@{p.name}', which was not supplied.");
            scp.V[p.name] = new Var { T = p.t, V = Conv(v, p.t) };
        }
        var outer = scope; scope = scp;
        try { foreach (var n in Parser.Parse(body)) Run(n); }
        catch (Ret) { }
        finally { foreach (var tb in scp.Tables) try { Exec($"DROP TABLE IF EXISTS temp.{QI(tb)}"); } catch { } ClearCache(); scope = outer; }
    }

    (List<(string name, SqlType t, Func<object> dflt)>, List<Tok>) ProcParts(List<Tok> t)
    {
        int i = 2; while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2; i++;
        int end = i; bool paren = i < t.Count && t[i].IsOp("(");
        if (paren) { end = Match(t, i); i++; } else while (end < t.Count && !t[end].Is("AS") && !t[end].Is("WITH")) end++;
        var ps = new List<(string, SqlType, Func<object>)>();
        foreach (var (s, e) in Split(t, i, end))
        {
            int k = s + 1; if (t[k].Is("AS")) k++;
            int x = k; while (x < e && !t[x].IsOp("=") && !t[x].Is("OUTPUT") && !t[x].Is("OUT") && !t[x].Is("READONLY") && !t[x].Is("VARYING")) x++;
            Func<object> d = null; if (x < e && t[x].IsOp("=")) { int ds = x + 1, de = ds + 1; d = () => Eval(t, ds, de); }
            ps.Add((t[s].T, SqlType.Parse(Text(t, k, x)), d));
        }
        int a = paren ? end + 1 : end; while (a < t.Count && !t[a].Is("AS")) a++;
        return (ps, t.GetRange(a + 1, t.Count - a - 1));
    }

    bool HasProcTable() => Scalar("SELECT count(*) FROM sqlite_master WHERE name = '__tds_proc'") is long n && n > 0;

    // ---- transactions
    void TBegin() { if (tranCount++ == 0) { Exec("BEGIN IMMEDIATE"); tranId++; EnvTran(8, true); } }
    void TCommit()
    {
        if (tranCount == 0) throw new SqlErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--tranCount == 0) { Exec("COMMIT"); EnvTran(9, false); }
    }
    void TRollback(string sp)
    {
        // A name that is no savepoint falls through to rolling back the whole transaction. SQL
        // Server does that only for the outermost transaction's name and otherwise raises an error
        // that no transaction or savepoint of that name was found.
        if (sp != null && tranCount > 0) try { Exec($"ROLLBACK TO {QI(sp)}"); return; } catch (SqliteException) { }
        if (tranCount == 0) throw new SqlErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        tranCount = 0; try { Exec("ROLLBACK"); } catch (SqliteException) { }
        EnvTran(10, false); ClearCache();
    }
    void TSave(string sp) { if (tranCount == 0) throw new SqlErr(628, "Cannot issue SAVE TRANSACTION when there is no active transaction."); Exec($"SAVEPOINT {QI(sp)}"); }

    void UseDb(string name)
    {
        var p = Server.DbPath(name) ?? throw new SqlErr(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        if (tranCount > 0) throw new SqlErr(3902, "USE inside a transaction is not supported by the stand-in.");
        var old = db; cn.Dispose(); cn = Server.Open(p); db = Server.DbName(name); ClearCache();
        Env(1, db, old); Info(5701, $"Changed database context to '{db}'.");
    }

    void Backup(List<Tok> t)
    {
        if (!t[1].Is("DATABASE")) throw new SqlErr(50000, "Only BACKUP DATABASE is supported by the stand-in.");
        string name = t[2].K == K.Var ? Find(t[2].T)?.V?.ToString() : t[2].T;
        int k = t.FindIndex(x => x.Is("DISK")); int e = k + 2; while (e < t.Count && !t[e].Is("WITH") && !t[e].IsOp(",")) e++;
        var src = Server.DbPath(name) ?? throw new SqlErr(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        var dest = Server.NormPath(Eval(t, k + 2, e)?.ToString() ?? throw new SqlErr(3201, "Cannot open backup device. No path was given."));
        Directory.CreateDirectory(Path.GetDirectoryName(dest)); if (File.Exists(dest)) File.Delete(dest);
        using (var s = Server.Open(src))
        using (var d = new SqliteConnection($"Data Source={dest};Pooling=False"))
        {
            // The backup is a plain SQLite copy of the database file, not a SQL Server backup
            // media set, and the page count is only the file size divided by 8192.
            d.Open(); s.BackupDatabase(d);
            using var c = d.CreateCommand(); c.CommandText = "PRAGMA journal_mode=DELETE"; c.ExecuteNonQuery();
        }
        Info(3014, $"BACKUP DATABASE successfully processed {new FileInfo(dest).Length / 8192} pages.");
    }

    // ---- errors
    SqlErr Map(SqliteException e, List<Tok> t)
    {
        var m = e.Message; int x = e.SqliteExtendedErrorCode;
        string verb = t?.FirstOrDefault()?.T.ToUpperInvariant() ?? "INSERT", tbl = t != null ? TargetTable(t) : null;
        var detail = Regex.Match(m, @"failed: (\w+)\.(\w+)");
        string dt = detail.Success ? detail.Groups[1].Value : tbl, dc = detail.Success ? detail.Groups[2].Value : "";
        if (x is 1555 or 2067)
        {
            var sql = Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @p0", dt) as string ?? "";
            if (x == 1555) return new SqlErr(2627, $"Violation of PRIMARY KEY constraint '{Regex.Match(sql, "CONSTRAINT \"([^\"]+)\" PRIMARY").Groups[1].Value}'. Cannot insert duplicate key in object 'dbo.{dt}'.", 14);
            var cols = Regex.Matches(m, @"\w+\.(\w+)").Select(g => g.Groups[1].Value).ToList();
            using var c = cn.CreateCommand(); c.CommandText = $"SELECT name, origin FROM pragma_index_list({Q(dt)}) WHERE \"unique\" = 1";
            using var r = c.ExecuteReader();
            while (r.Read())
            {
                var ix = r.GetString(0); var ic = new List<string>();
                using (var c2 = cn.CreateCommand()) { c2.CommandText = $"SELECT name FROM pragma_index_info({Q(ix)})"; using var r2 = c2.ExecuteReader(); while (r2.Read()) ic.Add(r2.GetString(0)); }
                if (!ic.SequenceEqual(cols, StringComparer.OrdinalIgnoreCase)) continue;
                var shown = ix.Substring(ix.IndexOf('.') + 1);
                return r.GetString(1) == "c" ? new SqlErr(2601, $"Cannot insert duplicate key row in object 'dbo.{dt}' with unique index '{shown}'.", 14)
                    : new SqlErr(2627, $"Violation of {(r.GetString(1) == "pk" ? "PRIMARY KEY" : "UNIQUE KEY")} constraint '{shown}'. Cannot insert duplicate key in object 'dbo.{dt}'.", 14);
            }
            return new SqlErr(2627, $"Violation of UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo.{dt}'.", 14);
        }
        if (x == 787)
        {
            foreach (var (tn, sql) in Tables())
                foreach (Match f in Regex.Matches(sql ?? "", "CONSTRAINT \"([^\"]+)\" FOREIGN KEY \\(\\s*\"?(\\w+)\"?\\s*\\) REFERENCES \"?(\\w+)\"?\\s*\\(\\s*\"?(\\w+)"))
                    if (verb == "DELETE" ? f.Groups[3].Value.Equals(tbl, StringComparison.OrdinalIgnoreCase) : tn.Equals(tbl, StringComparison.OrdinalIgnoreCase))
                        return new SqlErr(547, verb == "DELETE" ? $"The DELETE statement conflicted with the REFERENCE constraint \"{f.Groups[1].Value}\". The conflict occurred in database \"{db}\", table \"dbo.{tn}\", column '{f.Groups[2].Value}'."
                            : $"The {verb} statement conflicted with the FOREIGN KEY constraint \"{f.Groups[1].Value}\". The conflict occurred in database \"{db}\", table \"dbo.{f.Groups[3].Value}\", column '{f.Groups[4].Value}'.");
            return new SqlErr(547, $"The {verb} statement conflicted with a {(verb == "DELETE" ? "REFERENCE" : "FOREIGN KEY")} constraint. The conflict occurred in database \"{db}\", table \"dbo.{tbl}\".");
        }
        if (x == 1299) return new SqlErr(515, $"Cannot insert the value NULL into column '{dc}', table '{db}.dbo.{dt}'; column does not allow nulls. {verb} fails.");
        if (x == 275) return new SqlErr(547, $"The {verb} statement conflicted with the CHECK constraint. The conflict occurred in database \"{db}\", table \"dbo.{tbl}\".");
        Match g;
        if ((g = Regex.Match(m, @"no such table: (?:\w+\.)?([^'\s]+)")).Success) return new SqlErr(208, $"Invalid object name '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, @"(?:no such column: |has no column named )(?:\w+\.)?([^'\s]+)")).Success) return new SqlErr(207, $"Invalid column name '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, @"ambiguous column name: (?:\w+\.)?([^'\s]+)")).Success) return new SqlErr(209, $"Ambiguous column name '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, @"(?:table|index|view) (\S+) already exists")).Success) return new SqlErr(2714, $"There is already an object named '{g.Groups[1].Value.Trim('"')}' in the database.");
        if ((g = Regex.Match(m, "near \"([^\"]*)\": syntax error")).Success) return new SqlErr(102, $"Incorrect syntax near '{g.Groups[1].Value}'.", 15);
        if (e.SqliteErrorCode is 5 or 6) return new SqlErr(1222, "Lock request time out period exceeded.");
        return new SqlErr(50000, "Stand-in (SQLite): " + m);
    }
}
