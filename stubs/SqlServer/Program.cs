// Stands in for SQL Server / LocalDB: a TDS 7.4 endpoint on 127.0.0.1 that runs the statements on SQLite,
// one SQLite file per database (the AttachDbFilename path when given). Usage: SqlServer [port=1433] [dataDir] [--verbose]
// Values convert as SQL Server converts them: a number compared with text compares as a number; a value stored by
// INSERT ... VALUES or UPDATE ... SET takes its column's type ('' into int is 0, a decimal 1 into nvarchar is '1');
// CAST('' AS int) is 0. Each error goes to the client once, as one ERROR token.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

static class Server
{
    public static string Dir; static bool verbose;
    public const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) Express Edition (stand-in on SQLite)";
    public const string DefaultCollation = "SQL_Latin1_General_CP1_CI_AS";
    static readonly object lk = new();

    static void Main(string[] args)
    {
        verbose = args.Contains("--verbose");
        var a = args.Where(x => !x.StartsWith("--")).ToArray();
        int port = a.Length > 0 ? int.Parse(a[0]) : 1433;
        Dir = Path.GetFullPath(a.Length > 1 ? a[1] : "sqlserver-data");
        Directory.CreateDirectory(Dir);
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        using (var c = Open(Path.Combine(Dir, "master.mdf")))
            Run(c, "CREATE TABLE IF NOT EXISTS __tds_db(name TEXT PRIMARY KEY COLLATE NOCASE, path TEXT, coll TEXT); INSERT OR IGNORE INTO __tds_db VALUES ('master', @p, @c)", Path.Combine(Dir, "master.mdf"), DefaultCollation);
        var l = new TcpListener(IPAddress.Loopback, port); l.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {Dir}");
        while (true)
        {
            var c = l.AcceptTcpClient(); c.NoDelay = true;
            new Thread(() => new Session(c).Run()) { IsBackground = true }.Start();
        }
    }

    public static void Log(string s) { if (verbose) Console.Error.WriteLine(s); }

    // Relative and Windows-style paths go under the data folder.
    public static string NormPath(string p)
    {
        p = p.Trim().Replace('\\', '/');
        var m = Regex.Match(p, "^([A-Za-z]):/(.*)$");
        if (m.Success) p = Path.Combine(Dir, m.Groups[1].Value, m.Groups[2].Value);
        return Path.GetFullPath(Path.IsPathRooted(p) ? p : Path.Combine(Dir, p));
    }

    // ---- the database list, kept in master
    static List<object[]> Master(string sql, params object[] ps)
    {
        lock (lk)
        {
            using var c = Open(Path.Combine(Dir, "master.mdf"));
            using var cmd = c.CreateCommand(); cmd.CommandText = sql;
            for (int k = 0; k < ps.Length; k++) cmd.Parameters.AddWithValue("@p" + k, ps[k] ?? (object)DBNull.Value);
            using var r = cmd.ExecuteReader(); var l = new List<object[]>();
            while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); l.Add(v); }
            return l;
        }
    }
    public static string DbPath(string n) => Master("SELECT path FROM __tds_db WHERE name = @p0", n).FirstOrDefault()?[0] as string;
    public static string DbName(string n) => Master("SELECT name FROM __tds_db WHERE name = @p0", n).FirstOrDefault()?[0] as string ?? n;
    public static string Collation(string n) => Master("SELECT coll FROM __tds_db WHERE name = @p0", n).FirstOrDefault()?[0] as string;
    public static void AddDb(string n, string path, string coll) => Master("INSERT OR REPLACE INTO __tds_db VALUES (@p0, @p1, coalesce(@p2, (SELECT coll FROM __tds_db WHERE name = @p0), @p3))", n, path, coll, DefaultCollation);
    public static void RemoveDb(string n) => Master("DELETE FROM __tds_db WHERE name = @p0", n);
    public static void SetCollation(string n, string coll) => Master("UPDATE __tds_db SET coll = @p1 WHERE name = @p0", n, coll);
    // A database whose file is gone is gone.
    public static List<(string name, string coll)> Dbs() => Master("SELECT name, coll, path FROM __tds_db ORDER BY name <> 'master', rowid").Where(x => (string)x[0] == "master" || File.Exists((string)x[2])).Select(x => ((string)x[0], (string)x[1])).ToList();

    static void Run(SqliteConnection c, string sql, params object[] ps)
    {
        using var cmd = c.CreateCommand(); cmd.CommandText = sql;
        cmd.Parameters.AddWithValue("@p", ps.Length > 0 ? ps[0] : DBNull.Value); cmd.Parameters.AddWithValue("@c", ps.Length > 1 ? ps[1] : DBNull.Value);
        cmd.ExecuteNonQuery();
    }

    // ---- SQLite connections with the T-SQL functions and Turkish_CI_AS comparisons
    static readonly CompareInfo tr = CultureInfo.GetCultureInfo("tr-TR").CompareInfo;
    static readonly CultureInfo trc = CultureInfo.GetCultureInfo("tr-TR");
    const CompareOptions CI = CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;

    public static SqliteConnection Open(string path)
    {
        var c = new SqliteConnection($"Data Source={path};Pooling=False;Default Timeout=30");
        // Text compares the Turkish case-insensitive way with trailing spaces dropped, whatever
        // collation master records for the database; SQL Server follows the collation of the
        // column or database instead.
        c.CreateCollation("TRCI", (a, b) => tr.Compare(a.TrimEnd(' '), b.TrimEnd(' '), CI));
        c.CreateCollation("TRDT", (a, b) =>
        {
            var x = Val.ParseDate(a); var y = Val.ParseDate(b);
            return x != null && y != null ? x.Value.CompareTo(y.Value) : string.CompareOrdinal(a, b);
        });
        c.CreateFunction("like", (object p, object v) => Like(p, v, null));
        c.CreateFunction("like", (object p, object v, object e) => Like(p, v, S(e)));
        c.CreateFunction("tsql_cast", (object v, string t) => Cast(v, t, null));
        c.CreateFunction("tsql_cast", (object v, string t, object st) => Cast(v, t, st));
        c.CreateFunction("tsql_len", (object v) => v is null or DBNull ? null : (object)(long)S(v).TrimEnd(' ').Length);
        c.CreateFunction("tsql_left", (object v, long n) => S(v) is string s ? s.Substring(0, (int)Math.Clamp(n, 0, s.Length)) : null);
        c.CreateFunction("tsql_right", (object v, long n) => S(v) is string s ? s.Substring(s.Length - (int)Math.Clamp(n, 0, s.Length)) : null);
        c.CreateFunction("tsql_charindex", (object f, object v) => S(f) is string a && S(v) is string b ? (object)(long)(tr.IndexOf(b, a, CI) + 1) : null);
        c.CreateFunction("tsql_upper", (object v) => S(v)?.ToUpper(trc));
        c.CreateFunction("tsql_lower", (object v) => S(v)?.ToLower(trc));
        // Every string counts two bytes per character here, so a varchar value reports double its
        // length, unlike SQL Server, where varchar takes one byte per character in single-byte
        // code pages.
        c.CreateFunction("tsql_datalength", (object v) => v switch { null or DBNull => null, byte[] b => (object)(long)b.Length, _ => (long)S(v).Length * 2 });
        c.CreateFunction("tsql_ceiling", (object v) => v is long ? v : v is null or DBNull ? null : Math.Ceiling(Convert.ToDouble(v, Val.Inv)));
        c.CreateFunction("tsql_floor", (object v) => v is long ? v : v is null or DBNull ? null : Math.Floor(Convert.ToDouble(v, Val.Inv)));
        c.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        c.CreateFunction("tsql_now", () => Val.DateText(DateTime.Now), false);
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA foreign_keys=ON; PRAGMA busy_timeout=30000";
        cmd.ExecuteNonQuery();
        return c;
    }

    static string S(object o) => o is null or DBNull ? null : o is byte[] b ? Encoding.Unicode.GetString(b) : Convert.ToString(o, Val.Inv);

    // LIKE with T-SQL patterns (% _ [a-z] [^x]), ignoring case the Turkish way.
    static readonly Dictionary<string, Regex> likes = new();
    static object Like(object p, object v, string esc)
    {
        string ps = S(p), vs = S(v); if (ps == null || vs == null) return null;
        Regex re;
        lock (likes)
            if (!likes.TryGetValue(ps + "\0" + esc, out re))
            {
                var sb = new StringBuilder("^"); var f = ps.ToUpper(trc);
                for (int i = 0; i < f.Length; i++)
                {
                    char ch = f[i];
                    if (esc != null && esc.Length == 1 && ch == char.ToUpper(esc[0], trc) && i + 1 < f.Length) sb.Append(Regex.Escape(f[++i].ToString()));
                    else if (ch == '%') sb.Append(".*");
                    else if (ch == '_') sb.Append('.');
                    else if (ch == '[' && f.IndexOf(']', i + 1) is int e && e > i + 1)
                    {
                        var set = f.Substring(i + 1, e - i - 1); bool neg = set.StartsWith("^");
                        sb.Append('[').Append(neg ? "^" : "").Append(Regex.Escape(neg ? set.Substring(1) : set).Replace("\\-", "-").Replace("]", "\\]")).Append(']'); i = e;
                    }
                    else sb.Append(Regex.Escape(ch.ToString()));
                }
                re = new Regex(sb.Append('$').ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant);
                if (likes.Count > 1000) likes.Clear();
                likes[ps + "\0" + esc] = re;
            }
        // The match is always case-insensitive under Turkish rules, whereas SQL Server's LIKE
        // follows the collation and is case-sensitive under a _CS collation.
        return re.IsMatch(vs.ToUpper(trc)) ? 1L : 0L;
    }

    // CAST/CONVERT to a SQL Server type; values stay in the stand-in's storage form.
    static object Cast(object v, string type, object style)
    {
        if (v is null or DBNull) return null;
        var t = SqlType.Parse(type);
        if (t.IsText)
        {
            string s;
            if (style is long st && Val.ParseDate(S(v)) is DateTime d && !(v is long || v is double))
                s = d.ToString(st switch { 104 => "dd.MM.yyyy", 103 => "dd/MM/yyyy", 101 => "MM/dd/yyyy", 102 => "yyyy.MM.dd", 112 => "yyyyMMdd", 108 => "HH:mm:ss", 23 => "yyyy-MM-dd", 120 => "yyyy-MM-dd HH:mm:ss", 121 => "yyyy-MM-dd HH:mm:ss.fff", 126 => "yyyy-MM-ddTHH:mm:ss.fff", _ => "MMM d yyyy h:mmtt" }, Val.Inv);
            else s = (string)Val.ToNet(v, t);
            int n = t.Len > 0 ? t.Len : t.Len == 0 ? 30 : int.MaxValue;
            return s.Length > n ? s.Substring(0, n) : s;
        }
        var r = Val.ToDb(Val.ToNet(v, t));
        return t.Name == "date" && r is string ds ? ds.Substring(0, 10) + " 00:00:00.000" : r;
    }
}
