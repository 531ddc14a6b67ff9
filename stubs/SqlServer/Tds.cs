// Stands in for SQL Server / LocalDB: the TDS 7.4 wire format (packets, tokens and typed values).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

sealed class SqlErr : Exception
{
    public int Num; public byte Class;
    public SqlErr(int num, string msg, byte cls = 16) : base(msg) { Num = num; Class = cls; }
}

// A SQL Server column or variable type, parsed from text such as "nvarchar(150)", "nvarchar max" or "decimal(18,2)".
sealed class SqlType
{
    public string Name; public int Len, Prec, Scale;
    static readonly string[] Order = { "binary", "varbinary", "image", "char", "varchar", "nchar", "nvarchar", "text", "ntext", "xml", "uniqueidentifier", "bit", "tinyint", "smallint", "int", "bigint", "smallmoney", "money", "decimal", "real", "float", "time", "date", "smalldatetime", "datetime", "datetime2", "datetimeoffset" };
    public int Rank => Array.IndexOf(Order, Name);
    public bool IsText => Name is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "xml";
    public bool IsBin => Name is "binary" or "varbinary" or "image";
    public bool IsDate => Name is "date" or "datetime" or "datetime2" or "smalldatetime" or "datetimeoffset";
    public bool IsInt => Name is "tinyint" or "smallint" or "int" or "bigint";
    public bool IsNum => IsInt || Name is "bit" or "decimal" or "money" or "smallmoney" or "float" or "real";
    public static SqlType Of(string n, int len = 0, int prec = 0, int scale = 0) => new SqlType { Name = n, Len = len, Prec = prec, Scale = scale };
    public static readonly SqlType Int = Of("int"), NVarChar = Of("nvarchar", 4000);

    public static SqlType Parse(string s)
    {
        if (string.IsNullOrWhiteSpace(s)) return null;
        s = s.ToLowerInvariant().Replace("[", "").Replace("]", "").Replace("\"", "").Trim();
        int i = 0; while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
        var t = new SqlType { Name = s.Substring(0, i) };
        var rest = s.Substring(i);
        var args = rest.Contains('(') ? rest.Substring(rest.IndexOf('(') + 1).Split(')')[0].Split(',').Select(a => a.Trim()).ToArray() : new string[0];
        int A(int k, int d) => k < args.Length && int.TryParse(args[k], out var v) ? v : d;
        switch (t.Name)
        {
            case "integer": t.Name = "int"; break;
            case "numeric": t.Name = "decimal"; break;
            case "double": t.Name = "float"; break;
            case "sysname": t.Name = "nvarchar"; t.Len = 128; return t;
            case "timestamp": case "rowversion": t.Name = "binary"; t.Len = 8; return t;
            // sql_variant becomes nvarchar(4000) here, so such a value is treated as text, while
            // SQL Server keeps each value's own base type.
            case "sql_variant": t.Name = "nvarchar"; t.Len = 4000; return t;
        }
        // Unlike SQL Server, float arguments are ignored, so float(24) stays float where SQL
        // Server makes it real. A text or binary type with no length keeps Len 0, which Wr.Plp
        // sends as unbounded; SQL Server uses 30 in CAST and CONVERT and 1 in a declaration. Names
        // such as hierarchyid or geography give null, though SQL Server defines them.
        if (t.Name == "decimal") { t.Prec = A(0, 18); t.Scale = A(1, 0); }
        else if (t.Name == "money") { t.Prec = 19; t.Scale = 4; }
        else if (t.Name == "smallmoney") { t.Prec = 10; t.Scale = 4; }
        else if (t.Name is "time" or "datetime2" or "datetimeoffset") t.Scale = A(0, 7);
        else if (t.IsText || t.IsBin) t.Len = rest.Contains("max") || t.Name is "text" or "ntext" or "xml" or "image" ? -1 : A(0, 0);
        else if (t.Rank < 0 && t.Name != "float") return null;
        return t;
    }
    public string Ddl => Name + (Name == "decimal" ? $"({Prec},{Scale})" : Len == -1 ? " max" : Len > 0 ? $"({Len})" : Name is "time" or "datetime2" ? $"({Scale})" : "");
    public string Collate => IsText ? " COLLATE TRCI" : IsDate || Name == "time" ? " COLLATE TRDT" : Name == "uniqueidentifier" ? " COLLATE NOCASE" : "";
    public static SqlType Max(SqlType a, SqlType b) => a == null ? b : b == null ? a : b.Rank > a.Rank ? b : a;
}

// Values: dates are kept in SQLite as text 'yyyy-MM-dd HH:mm:ss.fff', times as 'HH:mm:ss.fffffff'.
static class Val
{
    public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy.MM.dd HH:mm:ss.FFFFFFF", "yyyy.MM.dd HH:mm", "yyyy.MM.dd", "yyyy/MM/dd HH:mm:ss.FFFFFFF", "yyyy/MM/dd", "yyyyMMdd HH:mm:ss.FFFFFFF", "yyyyMMdd", "dd.MM.yyyy HH:mm:ss.FFFFFFF", "dd.MM.yyyy HH:mm", "dd.MM.yyyy", "d.M.yyyy H:mm:ss", "d.M.yyyy", "MM/dd/yyyy HH:mm:ss.FFFFFFF", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "M/d/yyyy", "MMM d yyyy h:mmtt", "HH:mm:ss.FFFFFFF", "HH:mm" };
    /// <summary>
    /// Only milliseconds are kept, so datetime2 loses ticks that SQL Server keeps to 100 ns. ToDb
    /// also stores decimal as double, losing exactness, and drops a DateTimeOffset's offset.
    /// </summary>
    public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
    public static string TimeText(TimeSpan t) => t.ToString("hh\\:mm\\:ss\\.fffffff", Inv);
    public static DateTime? ParseDate(string s)
    {
        if (s == null) return null;
        s = s.Trim();
        if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out var d)) return d.Date == DateTime.MinValue && d.TimeOfDay.Ticks > 0 ? new DateTime(1900, 1, 1) + d.TimeOfDay : d;
        return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d) ? d : null;
    }
    public static TimeSpan? ParseTime(string s) => s == null ? null : TimeSpan.TryParse(s.Trim(), Inv, out var t) && t.Ticks >= 0 && t.Days == 0 ? t : ParseDate(s)?.TimeOfDay;

    // A .NET value as SQLite stores it.
    public static object ToDb(object v) => v switch
    {
        null or DBNull => DBNull.Value,
        bool b => b ? 1L : 0L,
        byte or short or int or long => Convert.ToInt64(v),
        float or double => Convert.ToDouble(v),
        decimal m => (double)m,
        DateTime d => DateText(d),
        DateTimeOffset o => DateText(o.DateTime),
        TimeSpan t => TimeText(t),
        Guid g => g.ToString().ToUpperInvariant(),
        _ => v
    };

    // A SQLite value converted to the SQL Server type t, as a typed .NET value (null for NULL).
    public static object ToNet(object v, SqlType t)
    {
        if (v == null || v is DBNull) return null;
        string s = v as string;
        string What() => $"Conversion failed when converting the value '{v}' to data type {t.Name}.";
        if (t.IsInt || t.Name == "bit")
        {
            long l;
            // Text such as '1.5' is parsed as a double and truncated to 1 for an int here, where
            // SQL Server fails with conversion error 245.
            if (v is long x) l = x;
            else if (v is double dd) l = (long)Math.Truncate(dd);
            else if (s != null && s.Trim() == "") l = 0;
            else if (s != null && long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out x)) l = x;
            else if (s != null && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out dd)) l = (long)dd;
            else if (t.Name == "bit" && s != null && bool.TryParse(s.Trim(), out var bb)) l = bb ? 1 : 0;
            else throw new SqlErr(245, What());
            // Out-of-range values wrap silently in these casts (300 as tinyint gives 44), where
            // SQL Server raises an arithmetic overflow error.
            return t.Name switch { "bit" => l != 0, "tinyint" => (byte)l, "smallint" => (short)l, "int" => (int)l, _ => l };
        }
        if (t.Name is "float" or "real")
        {
            double d = v is string ? double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var dd) ? dd : throw new SqlErr(8114, What()) : Convert.ToDouble(v, Inv);
            return t.Name == "real" ? (float)d : d;
        }
        if (t.Name is "decimal" or "money" or "smallmoney")
        {
            decimal m;
            try { m = v is double d ? (decimal)d : Convert.ToDecimal(s != null ? s.Trim() : v, Inv); } catch { throw new SqlErr(8114, What()); }
            // Only the scale is applied, and the precision is never checked, so a value too large
            // for decimal(p,s) passes here, where SQL Server raises an overflow error.
            return Math.Round(m, Math.Min(t.Scale, 28), MidpointRounding.AwayFromZero);
        }
        if (t.IsDate) return ParseDate(Convert.ToString(v, Inv)) ?? throw new SqlErr(241, "Conversion failed when converting date and/or time from character string.");
        if (t.Name == "time") return ParseTime(Convert.ToString(v, Inv)) ?? throw new SqlErr(241, "Conversion failed when converting date and/or time from character string.");
        if (t.IsBin) return v is byte[] ? v : Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
        // A value that is not a GUID ends in an exception from Guid.Parse rather than a SqlErr,
        // while SQL Server raises a conversion error.
        if (t.Name == "uniqueidentifier") return v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(s);
        return v switch { byte[] b => Encoding.Unicode.GetString(b), double d => d.ToString("0.###############", Inv), _ => Convert.ToString(v, Inv) };
    }
}

// Reads request payloads.
sealed class Rd
{
    public byte[] B; public int P;
    public Rd(byte[] b, int p = 0) { B = b; P = p; }
    public bool More => P < B.Length;
    public byte U8() => B[P++];
    public ushort U16() { P += 2; return BitConverter.ToUInt16(B, P - 2); }
    public int I32() { P += 4; return BitConverter.ToInt32(B, P - 4); }
    public long I64() { P += 8; return BitConverter.ToInt64(B, P - 8); }
    public byte[] Take(int n) { var r = new byte[n]; Array.Copy(B, P, r, 0, n); P += n; return r; }
    public string Ucs(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
    public string BVar() => Ucs(U8());
    long Uint(int n) { long v = 0; for (int i = 0; i < n; i++) v |= (long)B[P + i] << (8 * i); P += n; return v; }

    byte[] Plp()
    {
        if ((ulong)I64() == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Take(n));
        return ms.ToArray();
    }

    // One RPC parameter value: TYPE_INFO then the value, as a typed .NET value.
    public (SqlType, object) Param()
    {
        byte t = U8();
        int len, prec = 0, scale = 0, lcid = 0;
        SqlType T(string n, int l = 0) => SqlType.Of(n, l, prec, scale);
        switch (t)
        {
            case 0x1F: return (SqlType.Int, null);
            case 0x30: return (T("tinyint"), (long)U8());
            case 0x32: return (T("bit"), U8() != 0);
            case 0x34: return (T("smallint"), (long)(short)U16());
            case 0x38: return (T("int"), (long)I32());
            case 0x7F: return (T("bigint"), I64());
            case 0x3B: P += 4; return (T("real"), (double)BitConverter.ToSingle(B, P - 4));
            case 0x3E: P += 8; return (T("float"), BitConverter.ToDouble(B, P - 8));
            case 0x3C: case 0x7A: scale = 4; prec = 19; return (T("money"), Money(t == 0x3C ? 8 : 4));
            case 0x3D: case 0x3A: return (T("datetime"), DateTimeV(t == 0x3D ? 8 : 4));
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    int ml = U8(); len = U8();
                    var ty = t switch { 0x26 => T(ml == 1 ? "tinyint" : ml == 2 ? "smallint" : ml == 8 ? "bigint" : "int"), 0x68 => T("bit"), 0x6D => T(ml == 4 ? "real" : "float"), 0x6E => T("money"), 0x6F => T("datetime"), _ => T("uniqueidentifier") };
                    if (len == 0) return (ty, null);
                    object v = t switch
                    {
                        0x26 => len == 1 ? U8() : len == 2 ? (short)U16() : len == 4 ? I32() : I64(),
                        0x68 => U8() != 0,
                        0x6D => len == 4 ? BitConverter.ToSingle(Take(4)) : BitConverter.ToDouble(Take(8)),
                        0x6E => Money(len),
                        0x6F => DateTimeV(len),
                        _ => new Guid(Take(16))
                    };
                    return (ty, v is byte or short or int ? Convert.ToInt64(v) : v is float f ? (double)f : v);
                }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                {
                    U8(); prec = U8(); scale = U8(); len = U8();
                    if (len == 0) return (T("decimal"), null);
                    bool pos = U8() == 1; var m = new BigInteger(Take(len - 1), true);
                    var d = (decimal)m / (decimal)BigInteger.Pow(10, scale);
                    return (T("decimal"), pos ? d : -d);
                }
            case 0x28: len = U8(); return (T("date"), len == 0 ? null : new DateTime(1, 1, 1).AddDays(Uint(3)));
            case 0x29: case 0x2A: case 0x2B:
                {
                    scale = U8(); len = U8();
                    var ty = T(t == 0x29 ? "time" : "datetime2");
                    if (len == 0) return (ty, null);
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    var tm = TimeSpan.FromTicks(Uint(tl) * (long)Math.Pow(10, 7 - scale));
                    if (t == 0x29) return (ty, tm);
                    var d = new DateTime(1, 1, 1).AddDays(Uint(3)) + tm;
                    if (t == 0x2B) d = d.AddMinutes((short)U16());
                    return (ty, d);
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = U16();
                    if (t is not (0xA5 or 0xAD)) { lcid = I32() & 0xFFFFF; U8(); }
                    byte[] b;
                    if (max == 0xFFFF) b = Plp();
                    else { len = U16(); b = len == 0xFFFF ? null : Take(len); }
                    return Text(t, b, max == 0xFFFF ? -1 : max, lcid);
                }
            case 0x23: case 0x63: case 0x22:
                {
                    I32(); if (t != 0x22) { lcid = I32() & 0xFFFFF; U8(); }
                    len = I32();
                    return Text(t, len < 0 ? null : Take(len), -1, lcid);
                }
            case 0xF1:
                if (U8() == 1) { BVar(); BVar(); Ucs(U16()); }
                return Text(0xE7, Plp(), -1, 0);
        }
        throw new SqlErr(8009, $"The parameter type 0x{t:X2} is not supported by the stand-in.");
    }

    (SqlType, object) Text(byte t, byte[] b, int max, int lcid)
    {
        bool bin = t is 0xA5 or 0xAD or 0x22, uni = t is 0xE7 or 0xEF or 0x63;
        var ty = SqlType.Of(bin ? "varbinary" : uni ? "nvarchar" : "varchar", max == -1 ? -1 : bin || !uni ? max : max / 2);
        if (b == null || bin) return (ty, b);
        return (ty, uni ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(lcid == 0x41F ? 1254 : 1252).GetString(b));
    }
    decimal Money(int len) => (len == 4 ? I32() : ((long)I32() << 32) | (uint)I32()) / 10000m;
    DateTime DateTimeV(int len) => len == 4
        ? new DateTime(1900, 1, 1).AddDays(U16()).AddMinutes(U16())
        : new DateTime(1900, 1, 1).AddDays(I32()).AddTicks((long)Math.Round((uint)I32() * 10000000.0 / 300));
}

// Builds response token streams.
sealed class Wr
{
    public MemoryStream M = new MemoryStream();
    public static readonly byte[] Collation = { 0x1F, 0x04, 0xD0, 0x00, 0x00 }; // Turkish_CI_AS
    public void U8(int v) => M.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) => M.Write(BitConverter.GetBytes(v));
    public void I64(long v) => M.Write(BitConverter.GetBytes(v));
    public void Bytes(byte[] b) => M.Write(b);
    public void Ucs(string s) => Bytes(Encoding.Unicode.GetBytes(s));
    public void BVar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); U8(s.Length); Ucs(s); }
    public void USVar(string s) { s ??= ""; U16(s.Length); Ucs(s); }
    void UInt(long v, int n) { for (int i = 0; i < n; i++) U8((int)(v >> (8 * i))); }

    public static bool Plp(SqlType t) => t.Len == -1 || t.Len > 4000 || (!t.IsBin && t.Len == 0);

    public void TypeInfo(SqlType t, bool plp)
    {
        switch (t.Name)
        {
            case "tinyint": U8(0x26); U8(1); return;
            case "smallint": U8(0x26); U8(2); return;
            case "int": U8(0x26); U8(4); return;
            case "bigint": U8(0x26); U8(8); return;
            case "bit": U8(0x68); U8(1); return;
            case "float": U8(0x6D); U8(8); return;
            case "real": U8(0x6D); U8(4); return;
            // smallmoney goes out as 8-byte money, where SQL Server describes it with length 4.
            case "money": case "smallmoney": U8(0x6E); U8(8); return;
            case "decimal": U8(0x6A); U8(DecLen(t.Prec)); U8(Math.Min(t.Prec, 38)); U8(t.Scale); return;
            // smalldatetime goes out as 8-byte datetime, where SQL Server sends a 4-byte value.
            case "datetime": case "smalldatetime": U8(0x6F); U8(8); return;
            // Both always go out with scale 7, and datetimeoffset has no offset, whereas SQL
            // Server sends the declared scale and a datetimeoffset type carrying its offset.
            case "datetime2": case "datetimeoffset": U8(0x2A); U8(7); return;
            case "date": U8(0x28); return;
            // time is always described with scale 7 here, not with the declared scale as SQL
            // Server does.
            case "time": U8(0x29); U8(7); return;
            case "uniqueidentifier": U8(0x24); U8(16); return;
        }
        if (t.IsBin) { U8(0xA5); U16(plp ? 0xFFFF : Math.Max(t.Len, 1)); return; }
        U8(0xE7); U16(plp ? 0xFFFF : Math.Max(t.Len, 1) * 2); Bytes(Collation);
    }
    static int DecLen(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;

    public void Value(SqlType t, object v, bool plp)
    {
        switch (t.Name)
        {
            case "tinyint": case "smallint": case "int": case "bigint":
                {
                    int n = t.Name == "tinyint" ? 1 : t.Name == "smallint" ? 2 : t.Name == "int" ? 4 : 8;
                    if (v == null) U8(0); else { U8(n); UInt(Convert.ToInt64(v), n); }
                    return;
                }
            case "bit": if (v == null) U8(0); else { U8(1); U8((bool)v ? 1 : 0); } return;
            case "float": if (v == null) U8(0); else { U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } return;
            case "real": if (v == null) U8(0); else { U8(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); } return;
            case "money": case "smallmoney":
                {
                    if (v == null) { U8(0); return; }
                    long m = (long)Math.Round((decimal)v * 10000m);
                    U8(8); I32((int)(m >> 32)); I32((int)m);
                    return;
                }
            case "decimal":
                {
                    if (v == null) { U8(0); return; }
                    var d = (decimal)v; int len = DecLen(t.Prec);
                    var bits = decimal.GetBits(d); int sc = (bits[3] >> 16) & 0xFF;
                    var m = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                    m = sc <= t.Scale ? m * BigInteger.Pow(10, t.Scale - sc) : m / BigInteger.Pow(10, sc - t.Scale);
                    var mb = m.ToByteArray(true, false);
                    U8(len); U8(d < 0 ? 0 : 1);
                    for (int i = 0; i < len - 1; i++) U8(i < mb.Length ? mb[i] : 0);
                    return;
                }
            case "datetime": case "smalldatetime":
                {
                    if (v == null) { U8(0); return; }
                    // Earlier years are replaced by the first day datetime can hold, keeping the
                    // time of day, where SQL Server fails with an out-of-range error.
                    var d = (DateTime)v; if (d.Year < 1753) d = new DateTime(1753, 1, 1) + d.TimeOfDay;
                    long t3 = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / 10000000); int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    if (t3 >= 25920000) { t3 = 0; days++; }
                    U8(8); I32(days); I32((int)t3);
                    return;
                }
            case "datetime2": case "datetimeoffset":
                if (v == null) U8(0); else { var d = (DateTime)v; U8(8); UInt(d.TimeOfDay.Ticks, 5); UInt((d.Date - DateTime.MinValue).Days, 3); }
                return;
            case "date": if (v == null) U8(0); else { U8(3); UInt((((DateTime)v).Date - DateTime.MinValue).Days, 3); } return;
            case "time": if (v == null) U8(0); else { U8(5); UInt(((TimeSpan)v).Ticks, 5); } return;
            case "uniqueidentifier": if (v == null) U8(0); else { U8(16); Bytes(((Guid)v).ToByteArray()); } return;
        }
        byte[] b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
        if (!plp) { if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); } return; }
        if (b == null) { I64(-1); return; }
        I64(b.Length); if (b.Length > 0) { I32(b.Length); Bytes(b); } I32(0);
    }
}

// Reads and writes TDS packets on one connection.
sealed class Packets
{
    readonly Stream s; public int Size = 4096; byte id;
    public Packets(Stream s) { this.s = s; }
    void Fill(byte[] b, int n) { for (int o = 0, r; o < n; o += r) if ((r = s.Read(b, o, n - o)) <= 0) throw new EndOfStreamException(); }
    public byte[] Read(out byte type, out byte status)
    {
        var ms = new MemoryStream(); var h = new byte[8]; type = 0; status = 0; bool first = true;
        while (true)
        {
            try { Fill(h, 8); } catch (EndOfStreamException) when (first) { return null; }
            if (first) { type = h[0]; status = h[1]; first = false; }
            int len = h[2] << 8 | h[3];
            var b = new byte[len - 8]; Fill(b, b.Length); ms.Write(b);
            if ((h[1] & 1) != 0) return ms.ToArray();
        }
    }
    public void Send(byte type, byte[] data)
    {
        int max = Size - 8, o = 0;
        do
        {
            int n = Math.Min(max, data.Length - o); bool last = o + n >= data.Length;
            var h = new byte[] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 51, ++id, 0 };
            s.Write(h); s.Write(data, o, n); o += n;
        } while (o < data.Length);
        s.Flush();
    }
}
