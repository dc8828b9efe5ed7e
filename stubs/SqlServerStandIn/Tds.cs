// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// TDS 7.4 wire protocol: packets, PRELOGIN/LOGIN7, SQLBatch, RPC, BulkLoad and the token writer.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A typed value as it travels between the wire, the interpreter and the engine.</summary>
public sealed class SqlVal
{
    public string Type;          // T-SQL type name in lower case, e.g. "int", "nvarchar", "dbo.intlist", "@table:col|type..."
    public object Value;         // null for NULL; for table types a List<object[]>
    public SqlVal(string type, object value) { Type = type; Value = value; }
}

public sealed class Column
{
    public string Name;
    public string Kind;   // int, bigint, smallint, tinyint, bit, float, real, decimal, datetime, date, time, guid, nvarchar, varbinary
    public int Precision = 38, Scale;
    public bool Max;
}

public sealed class ResultSet
{
    public List<Column> Cols = new();
    public List<object[]> Rows = new();
}

/// <summary>Collects the tokens of one response; sent as packets of type 4 when complete.</summary>
public sealed class TokenWriter
{
    readonly MemoryStream ms = new();
    long lastDonePos = -1;
    public bool AnyDone => lastDonePos >= 0;

    void B(byte b) => ms.WriteByte(b);
    void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); ms.Write(s); }
    void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); ms.Write(s); }
    void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); ms.Write(s); }
    void Bytes(byte[] b) => ms.Write(b);
    void BVarChar(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static byte[] Ucs(string s) => Encoding.Unicode.GetBytes(s ?? "");

    public void EnvChange(byte type, string newV, string oldV)
    {
        var body = new MemoryStream();
        body.WriteByte(type);
        var n = Ucs(newV); body.WriteByte((byte)(newV ?? "").Length); body.Write(n);
        var o = Ucs(oldV); body.WriteByte((byte)(oldV ?? "").Length); body.Write(o);
        B(0xE3); U16((int)body.Length); Bytes(body.ToArray());
    }
    public void EnvCollation()
    {
        B(0xE3); U16(1 + 1 + 5 + 1); B(7); B(5); Bytes(Collation); B(0);
    }
    public void Message(bool error, int number, byte state, byte cls, string msg, string proc = "", int line = 1)
    {
        var body = new MemoryStream();
        var w = new BinaryWriter(body);
        w.Write(number); w.Write(state); w.Write(cls);
        w.Write((ushort)msg.Length); w.Write(Ucs(msg));
        // The server name in every error and info message is always STANDIN, unlike SQL Server,
        // which sends its own instance name.
        w.Write((byte)"STANDIN".Length); w.Write(Ucs("STANDIN"));
        w.Write((byte)proc.Length); w.Write(Ucs(proc));
        w.Write(line);
        B(error ? (byte)0xAA : (byte)0xAB); U16((int)body.Length); Bytes(body.ToArray());
    }
    /// <summary>
    /// LOGINACK always carries the same product name and version bytes, whatever the client
    /// offered; SQL Server reports the TDS version it agreed on and its real build.
    /// </summary>
    public void LoginAck()
    {
        var name = "Microsoft SQL Server";
        var body = new MemoryStream();
        body.WriteByte(1);
        body.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        body.WriteByte((byte)name.Length); body.Write(Ucs(name));
        body.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        B(0xAD); U16((int)body.Length); Bytes(body.ToArray());
    }
    public void Done(byte token, int status, int curCmd, long count)
    {
        B(token); lastDonePos = ms.Position; U16(status); U16(curCmd); I64(count);
    }
    public void ReturnStatus(int v) { B(0x79); I32(v); }

    /// <summary>Clears DONE_MORE on the last DONE token so the client knows the response ended.</summary>
    public byte[] Finish()
    {
        var a = ms.ToArray();
        if (lastDonePos >= 0)
        {
            int st = a[lastDonePos] | (a[lastDonePos + 1] << 8);
            st &= ~0x0001;
            a[lastDonePos] = (byte)st; a[lastDonePos + 1] = (byte)(st >> 8);
        }
        return a;
    }

    public void Result(ResultSet rs)
    {
        B(0x81); U16(rs.Cols.Count);
        foreach (var c in rs.Cols)
        {
            // Every column gets user type 0 and the same fixed flag bits, whatever the column's
            // real nullability, identity or updatability; SQL Server sets these per column.
            I32(0); U16(0x0001 | 0x0008);
            switch (c.Kind)
            {
                case "tinyint": B(0x26); B(1); break;
                case "smallint": B(0x26); B(2); break;
                case "int": B(0x26); B(4); break;
                case "bigint": B(0x26); B(8); break;
                case "bit": B(0x68); B(1); break;
                case "real": B(0x6D); B(4); break;
                case "float": B(0x6D); B(8); break;
                case "decimal": B(0x6A); B(17); B((byte)c.Precision); B((byte)c.Scale); break;
                case "datetime": B(0x6F); B(8); break;
                case "date": B(0x28); break;
                case "time": B(0x29); B(7); break;
                case "guid": B(0x24); B(16); break;
                case "varbinary": B(0xA5); U16(c.Max ? 0xFFFF : 8000); break;
                // Every kind not listed, including char, varchar, text and xml, goes out as
                // nvarchar with one fixed collation, so clients never see a varchar or xml column
                // type as SQL Server would send it.
                default: B(0xE7); U16(c.Max ? 0xFFFF : 8000); Bytes(Collation); break;
            }
            BVarChar(c.Name);
        }
        foreach (var row in rs.Rows)
        {
            B(0xD1);
            for (int i = 0; i < rs.Cols.Count; i++) Value(rs.Cols[i], row[i]);
        }
    }

    void Value(Column c, object v)
    {
        if (v is DBNull) v = null;
        switch (c.Kind)
        {
            case "tinyint": if (v == null) B(0); else { B(1); B(Convert.ToByte(v)); } return;
            case "smallint": if (v == null) B(0); else { B(2); U16((ushort)Convert.ToInt16(v)); } return;
            case "int": if (v == null) B(0); else { B(4); I32(Convert.ToInt32(v)); } return;
            case "bigint": if (v == null) B(0); else { B(8); I64(v is BigInteger bi ? (long)bi : Convert.ToInt64(v)); } return;
            case "bit": if (v == null) B(0); else { B(1); B(Convert.ToBoolean(v) ? (byte)1 : (byte)0); } return;
            case "real": if (v == null) B(0); else { B(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); } return;
            case "float": if (v == null) B(0); else { B(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } return;
            case "decimal":
                if (v == null) { B(0); return; }
                {
                    decimal d = Math.Round(Convert.ToDecimal(v), c.Scale);
                    var bi = new BigInteger(Math.Abs(d) * Pow10(c.Scale));
                    B(17); B(d < 0 ? (byte)0 : (byte)1);
                    var bytes = bi.ToByteArray(isUnsigned: true, isBigEndian: false);
                    var buf = new byte[16]; Array.Copy(bytes, buf, Math.Min(16, bytes.Length)); Bytes(buf);
                }
                return;
            case "datetime":
                if (v == null) { B(0); return; }
                {
                    var dt = v is DateOnly dOnly ? dOnly.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v);
                    int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                    long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0));
                    if (ticks >= 25920000) { ticks = 0; days++; }
                    B(8); I32(days); I32((int)ticks);
                }
                return;
            case "date":
                if (v == null) { B(0); return; }
                {
                    var dt = v is DateOnly dOnly ? dOnly.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v);
                    int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
                    B(3); B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16));
                }
                return;
            case "time":
                if (v == null) { B(0); return; }
                {
                    var ts = v is TimeOnly to ? to.ToTimeSpan() : v is TimeSpan t2 ? t2 : TimeSpan.Zero;
                    long u = ts.Ticks; B(5);
                    for (int i = 0; i < 5; i++) B((byte)(u >> (8 * i)));
                }
                return;
            case "guid": if (v == null) B(0); else { B(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); } return;
            case "varbinary":
                {
                    byte[] b = v as byte[];
                    if (c.Max) { Plp(b); return; }
                    if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                }
                return;
            default:
                {
                    byte[] b = v == null ? null : Ucs(Tsql.ToText(v));
                    if (c.Max) { Plp(b); return; }
                    if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                }
                return;
        }
    }
    void Plp(byte[] b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length);
        if (b.Length > 0) { I32(b.Length); Bytes(b); }
        I32(0);
    }
    static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
}

/// <summary>Reads the client's messages and type-info encoded values (RPC parameters, TVP rows, bulk rows).</summary>
public sealed class TdsReader
{
    public readonly byte[] Buf; public int Pos;
    public TdsReader(byte[] b, int pos = 0) { Buf = b; Pos = pos; }
    public bool Eof => Pos >= Buf.Length;
    public byte U8() => Buf[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(Buf.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(Buf.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(Buf.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Take(int n) { var r = Buf.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
    public string Ucs(int chars) { var s = Encoding.Unicode.GetString(Buf, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => Ucs(U8());
    public string UsVarChar() => Ucs(U16());

    public sealed class TypeInfo
    {
        public byte Type; public int MaxLen; public byte Precision, Scale; public bool Plp;
        public List<TypeInfo> TvpCols; public string TvpName;
    }

    public TypeInfo ReadTypeInfo()
    {
        var t = new TypeInfo { Type = U8() };
        switch (t.Type)
        {
            case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3A: case 0x3B: case 0x3C: case 0x3D: case 0x3E: case 0x7A: case 0x1F:
                break;
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                t.MaxLen = U8(); break;
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                t.MaxLen = U8(); t.Precision = U8(); t.Scale = U8(); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: t.Scale = U8(); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                // The five collation bytes are skipped, so a varchar parameter is always decoded
                // as Latin-1 in Bytes2, while SQL Server uses the code page of the sent collation.
                t.MaxLen = U16(); Pos += 5; t.Plp = t.MaxLen == 0xFFFF; break;
            case 0xA5: case 0xAD:
                t.MaxLen = U16(); t.Plp = t.MaxLen == 0xFFFF; break;
            case 0x63: case 0x23: t.MaxLen = I32(); Pos += 5; break;
            case 0x22: t.MaxLen = I32(); break;
            case 0xF1: { var present = U8(); if (present != 0) { BVarChar(); BVarChar(); UsVarChar(); } t.Plp = true; break; }
            case 0xF3:
                {
                    var db = BVarChar(); var schema = BVarChar(); var name = BVarChar();
                    t.TvpName = (string.IsNullOrEmpty(schema) ? "dbo" : schema) + "." + name;
                    t.TvpCols = new List<TypeInfo>();
                    int n = U16();
                    if (n != 0xFFFF)
                        for (int i = 0; i < n; i++) { I32(); U16(); t.TvpCols.Add(ReadTypeInfo()); BVarChar(); }
                    while (true) { byte tok = U8(); if (tok == 0) break; if (tok == 0x10) { int k = U16(); Pos += k * 2; } else if (tok == 0x11) { int k = U16(); Pos += k * 3; } }
                    break;
                }
            default: throw new NotSupportedException($"TDS type 0x{t.Type:X2} is not supported by the stand-in");
        }
        return t;
    }

    public static string TypeName(TypeInfo t) => t.Type switch
    {
        0x30 => "tinyint", 0x32 or 0x68 => "bit", 0x34 => "smallint", 0x38 => "int", 0x7F => "bigint",
        0x26 => t.MaxLen switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" },
        0x3B => "real", 0x3E => "float", 0x6D => t.MaxLen == 4 ? "real" : "float",
        0x3C or 0x7A or 0x6E => "money", 0x6A or 0x6C or 0x37 or 0x3F => "decimal",
        0x3A or 0x3D or 0x6F => "datetime", 0x28 => "date", 0x29 => "time", 0x2A => "datetime2", 0x2B => "datetimeoffset",
        0x24 => "uniqueidentifier", 0xA7 or 0xAF or 0x23 => "varchar", 0xE7 or 0xEF or 0x63 or 0xF1 => "nvarchar",
        0xA5 or 0xAD or 0x22 => "varbinary", 0xF3 => t.TvpName.ToLowerInvariant(), _ => "sql_variant"
    };

    byte[] ReadPlp()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        while (true) { int n = I32(); if (n == 0) break; ms.Write(Buf, Pos, n); Pos += n; }
        return ms.ToArray();
    }

    public object ReadValue(TypeInfo t)
    {
        switch (t.Type)
        {
            case 0x1F: return null;
            case 0x30: return U8();
            case 0x32: return U8() != 0;
            case 0x34: return (short)U16();
            case 0x38: return I32();
            case 0x7F: return I64();
            case 0x3B: { var f = BitConverter.ToSingle(Buf, Pos); Pos += 4; return f; }
            case 0x3E: { var f = BitConverter.ToDouble(Buf, Pos); Pos += 8; return f; }
            case 0x3D: return DateTimeVal(8);
            case 0x3A: return DateTimeVal(4);
            case 0x3C: return Money(8);
            case 0x7A: return Money(4);
        }
        if (t.Type == 0xF3) return ReadTvp(t);
        if (t.Plp) { var b = ReadPlp(); return b == null ? null : Bytes2(t, b); }
        switch (t.Type)
        {
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                { int n = U16(); if (n == 0xFFFF) return null; return Bytes2(t, Take(n)); }
            case 0x63: case 0x23: case 0x22:
                { int n = I32(); if (n == -1) return null; return Bytes2(t, Take(n)); }
        }
        int len = U8();
        if (len == 0) return null;
        switch (t.Type)
        {
            case 0x26: return len switch { 1 => (object)U8(), 2 => (short)U16(), 4 => I32(), _ => I64() };
            case 0x68: return U8() != 0;
            case 0x6D: if (len == 4) { var f = BitConverter.ToSingle(Buf, Pos); Pos += 4; return f; } else { var f = BitConverter.ToDouble(Buf, Pos); Pos += 8; return f; }
            case 0x6E: return Money(len);
            case 0x6F: return DateTimeVal(len);
            case 0x24: return new Guid(Take(16));
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
                {
                    byte sign = U8(); var mag = new BigInteger(Take(len - 1), isUnsigned: true);
                    decimal d = (decimal)mag; for (int i = 0; i < t.Scale; i++) d /= 10;
                    return sign == 1 ? d : -d;
                }
            case 0x28: { int days = Buf[Pos] | (Buf[Pos + 1] << 8) | (Buf[Pos + 2] << 16); Pos += 3; return DateTime.MinValue.AddDays(days); }
            case 0x29: case 0x2A: case 0x2B:
                {
                    int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                    long u = 0; for (int i = 0; i < tl; i++) u |= (long)Buf[Pos + i] << (8 * i); Pos += tl;
                    for (int i = t.Scale; i < 7; i++) u *= 10;
                    if (t.Type == 0x29) return new TimeSpan(u);
                    int days = Buf[Pos] | (Buf[Pos + 1] << 8) | (Buf[Pos + 2] << 16); Pos += 3;
                    var dt = DateTime.MinValue.AddDays(days).AddTicks(u);
                    if (t.Type == 0x2B) { short off = (short)U16(); dt = dt.AddMinutes(off); }
                    return dt;
                }
        }
        throw new NotSupportedException($"TDS value of type 0x{t.Type:X2}");
    }
    object Bytes2(TypeInfo t, byte[] b) => t.Type switch
    {
        0xA7 or 0xAF or 0x23 => Encoding.Latin1.GetString(b),
        0xA5 or 0xAD or 0x22 => b,
        _ => Encoding.Unicode.GetString(b)
    };
    DateTime DateTimeVal(int len)
    {
        if (len == 4) { int d = U16(); int m = U16(); return new DateTime(1900, 1, 1).AddDays(d).AddMinutes(m); }
        int days = I32(); int ticks = I32();
        return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * 100000L / 3.0));
    }
    decimal Money(int len)
    {
        long v = len == 4 ? I32() : ((long)(uint)I32() << 32) | (uint)I32();
        return v / 10000m;
    }
    List<object[]> ReadTvp(TypeInfo t)
    {
        var rows = new List<object[]>();
        while (true)
        {
            byte tok = U8();
            if (tok == 0) break;
            var r = new object[t.TvpCols.Count];
            for (int i = 0; i < r.Length; i++) r[i] = ReadValue(t.TvpCols[i]);
            rows.Add(r);
        }
        return rows;
    }
}

/// <summary>One client connection: reads messages, hands them to the session, writes responses.</summary>
public sealed class TdsConnection
{
    readonly TcpClient client; readonly NetworkStream ns; readonly Server server;
    Session session; int packetSize = 4096;
    string pendingBulkTable; List<string> pendingBulkCols;

    public TdsConnection(TcpClient c, Server s) { client = c; ns = c.GetStream(); server = s; }

    (byte type, byte status, byte[] data) ReadMessage()
    {
        var ms = new MemoryStream(); byte type = 0, firstStatus = 0; bool first = true;
        var hdr = new byte[8];
        while (true)
        {
            if (!ReadExact(hdr, 8)) return (0, 0, null);
            int len = (hdr[2] << 8) | hdr[3];
            var body = new byte[len - 8];
            if (!ReadExact(body, body.Length)) return (0, 0, null);
            if (first) { type = hdr[0]; firstStatus = hdr[1]; first = false; }
            ms.Write(body);
            if ((hdr[1] & 0x01) != 0) break;
        }
        return (type, firstStatus, ms.ToArray());
    }
    bool ReadExact(byte[] b, int n)
    {
        int got = 0;
        while (got < n) { int r = ns.Read(b, got, n - got); if (r <= 0) return false; got += r; }
        return true;
    }
    void Send(byte type, byte[] data)
    {
        int max = packetSize - 8; int off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
            Array.Copy(data, off, p, 8, n);
            ns.Write(p);
            off += n;
        } while (off < data.Length);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = ReadMessage();
                if (data == null) return;
                if ((status & 0x08) != 0 && session != null) session.Reset();
                switch (type)
                {
                    case 0x12: Send(4, PreLoginReply()); break;
                    case 0x10: if (!Login(data)) return; break;
                    case 0x01: Batch(data); break;
                    case 0x03: Rpc(data); break;
                    case 0x07: BulkLoad(data); break;
                    case 0x06: { var w = new TokenWriter(); w.Done(0xFD, 0x0020, 0, 0); Send(4, w.Finish()); break; }
                    // A transaction manager request gets a plain DONE and nothing else, so no
                    // transaction is begun, committed or rolled back, and no transaction ENVCHANGE
                    // is sent as SQL Server does.
                    case 0x0E: { var w = new TokenWriter(); w.Done(0xFD, 0, 0, 0); Send(4, w.Finish()); break; }
                    default: return;
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally { session?.Close(); client.Close(); }
    }

    /// <summary>
    /// The reply is the same for every client: the client's PRELOGIN options are never read, unlike
    /// SQL Server, which answers based on what the client asked for, for example about encryption.
    /// </summary>
    static byte[] PreLoginReply()
    {
        var data = new List<byte>();
        byte[] version = { 15, 0, 0x07, 0xD0, 0, 0 };
        var opts = new (byte tok, byte[] val)[] { (0, version), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        foreach (var (tok, val) in opts) { data.Add(tok); data.Add((byte)(off >> 8)); data.Add((byte)off); data.Add((byte)(val.Length >> 8)); data.Add((byte)val.Length); off += val.Length; }
        data.Add(0xFF);
        foreach (var (_, val) in opts) data.AddRange(val);
        return data.ToArray();
    }

    bool Login(byte[] d)
    {
        int reqPacket = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8));
        string Field(int at) { int o = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)); int l = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2)); return Encoding.Unicode.GetString(d, o, l * 2); }
        string user = Field(40);
        int po = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(44)), pl = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(46));
        var pw = new byte[pl * 2];
        for (int i = 0; i < pw.Length; i++) { byte b = (byte)(d[po + i] ^ 0xA5); pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4)); }
        string password = Encoding.Unicode.GetString(pw);
        string app = Field(48), database = Field(68);
        var w = new TokenWriter();
        var (ok, err, errNo, db) = server.Authenticate(user, password, database);
        if (!ok)
        {
            w.Message(true, errNo, 1, 14, err);
            w.Done(0xFD, 0x0002, 0, 0);
            Send(4, w.Finish());
            return false;
        }
        session = new Session(server, user, db, app);
        packetSize = reqPacket >= 512 && reqPacket <= 32767 ? reqPacket : 4096;
        w.EnvChange(1, db, "master");
        w.Message(false, 5701, 2, 0, $"Changed database context to '{db}'.");
        w.EnvCollation();
        w.EnvChange(2, "us_english", "");
        w.Message(false, 5703, 1, 0, "Changed language setting to us_english.");
        w.LoginAck();
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        Send(4, w.Finish());
        return true;
    }

    static int SkipAllHeaders(byte[] d)
    {
        if (d.Length < 4) return 0;
        int total = BinaryPrimitives.ReadInt32LittleEndian(d);
        return total >= 4 && total <= d.Length && total < 1000 ? total : 0;
    }

    void Batch(byte[] d)
    {
        int off = SkipAllHeaders(d);
        string sql = Encoding.Unicode.GetString(d, off, d.Length - off);
        RunWithAttention(w =>
        {
            session.RunBatch(sql, null, w, false);
            if (session.PendingBulk != null) { pendingBulkTable = session.PendingBulk; pendingBulkCols = session.PendingBulkCols; session.PendingBulk = null; }
            if (!w.AnyDone) w.Done(0xFD, 0, 0, 0);
        });
    }

    /// <summary>Runs a request on a worker while this thread watches the socket for an attention (cancel) packet.</summary>
    void RunWithAttention(Action<TokenWriter> work)
    {
        // The whole response is buffered in w and sent only when the request has finished. On
        // attention everything written so far is dropped and only the attention DONE goes out. SQL
        // Server instead streams packets as it produces them.
        var w = new TokenWriter();
        session.Cancel = false;
        var task = Task.Run(() => work(w));
        bool attn = false;
        while (!task.Wait(20))
        {
            if (!attn && client.Client.Poll(0, SelectMode.SelectRead) && client.Available == 0)
            {
                session.Cancel = true; task.Wait(); throw new IOException("client closed");
            }
            if (!attn && client.Available > 0)
            {
                var (t, _, data) = ReadMessage();
                if (data == null) { session.Cancel = true; task.Wait(); throw new IOException("client closed"); }
                if (t == 0x06) { attn = true; session.Cancel = true; }
            }
        }
        if (task.IsFaulted) Console.Error.WriteLine("request failed: " + task.Exception?.InnerException);
        if (attn) { var a = new TokenWriter(); a.Done(0xFD, 0x0020, 0, 0); Send(4, a.Finish()); }
        else Send(4, w.Finish());
    }

    void Rpc(byte[] d)
    {
        RunWithAttention(w => RpcWork(d, w));
    }

    void RpcWork(byte[] d, TokenWriter w)
    {
        var r = new TdsReader(d, SkipAllHeaders(d));
        while (!r.Eof)
        {
            string proc; int nl = r.U16();
            // Only procedure ids 10, 12 and 13 get their system names; any other id, such as the
            // cursor or sp_prepare procedures SQL Server knows, becomes "sp_id" plus the number.
            if (nl == 0xFFFF) { int id = r.U16(); proc = id switch { 10 => "sp_executesql", 12 => "sp_prepexec", 13 => "sp_execute", _ => "sp_id" + id }; }
            else proc = r.Ucs(nl);
            // The RPC option flags are read and ignored, so options like recompile have no effect
            // here.
            r.U16();
            var pars = new List<(string name, SqlVal val)>();
            string err = null;
            try
            {
                while (!r.Eof && r.Buf[r.Pos] != 0x80 && r.Buf[r.Pos] != 0xFF)
                {
                    // The parameter status byte is discarded, so an output or default flag set by
                    // the client is not seen by the parsing here.
                    string name = r.BVarChar(); r.U8();
                    var ti = r.ReadTypeInfo();
                    var v = r.ReadValue(ti);
                    var sv = new SqlVal(TdsReader.TypeName(ti), v);
                    pars.Add((name, sv));
                }
            }
            catch (Exception e) { err = e.Message; }
            if (err != null) { w.Message(true, 8000, 1, 16, err); w.Done(0xFE, 0x0002, 0, 0); r.Pos = d.Length; break; }
            session.RunRpc(proc, pars, w);
            if (!r.Eof) r.U8();
        }
    }

    void BulkLoad(byte[] d)
    {
        var w = new TokenWriter();
        var r = new TdsReader(d);
        try
        {
            if (r.U8() != 0x81) throw new InvalidDataException("bulk load without COLMETADATA");
            int n = r.U16(); var types = new List<TdsReader.TypeInfo>(); var names = new List<string>();
            for (int i = 0; i < n; i++)
            {
                r.I32(); r.U16(); var ti = r.ReadTypeInfo();
                if (ti.Type == 0x63 || ti.Type == 0x23 || ti.Type == 0x22) r.Ucs(r.U16());
                types.Add(ti); names.Add(r.BVarChar());
            }
            var rows = new List<object[]>();
            while (!r.Eof)
            {
                byte tok = r.U8();
                if (tok != 0xD1) break;
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    if (types[i].Type == 0x63 || types[i].Type == 0x23 || types[i].Type == 0x22)
                    {
                        int tp = r.U8(); if (tp == 0) { row[i] = null; continue; }
                        r.Pos += tp + 8; int len = r.I32(); var b = r.Take(len);
                        row[i] = types[i].Type == 0x22 ? b : types[i].Type == 0x23 ? Encoding.Latin1.GetString(b) : Encoding.Unicode.GetString(b);
                        continue;
                    }
                    row[i] = r.ReadValue(types[i]);
                }
                rows.Add(row);
            }
            var cols = names.Select((nm, i) => string.IsNullOrEmpty(nm) && pendingBulkCols != null && i < pendingBulkCols.Count ? pendingBulkCols[i] : nm).ToList();
            int count = session.BulkInsert(pendingBulkTable, cols, rows);
            w.Done(0xFD, 0x0010, 0xC3, count);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("bulk load failed: " + e.Message);
            w.Message(true, 4864, 1, 16, "Bulk load failed: " + e.Message);
            w.Done(0xFD, 0x0002, 0, 0);
        }
        pendingBulkTable = null; pendingBulkCols = null;
        Send(4, w.Finish());
    }
}
