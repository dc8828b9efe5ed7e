// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// One login session: a small T-SQL interpreter (DECLARE/SET/IF/WHILE/EXEC, cursors, procedures, sp_executesql),
// server statements kept by the stand-in (databases, logins, users, GRANT/DENY, BACKUP) and DML/DDL run on the engine.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using DuckDB.NET.Data;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed class ReturnSignal : Exception { public int Value; public ReturnSignal(int v) { Value = v; } }

public sealed partial class Session
{
    public const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) \n\tStand-in for tests of TelroVo DataCube (DuckDB engine)\n";
    static int nextSpid = 51;
    public readonly Server Srv; public readonly string Login; public string Db; readonly string loginDb; public readonly int Spid;
    public long LastCount; public decimal? LastIdentity;
    public string PendingBulk; public List<string> PendingBulkCols;
    bool fmtOnly;
    Dictionary<string, SqlVal> vars = new(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, string> funcParamTypes;
    TokenWriter w; byte doneToken = 0xFD;
    string batchText;

    public Session(Server s, string login, string db, string app) { Srv = s; Login = login; Db = db; loginDb = db; Spid = Interlocked.Increment(ref nextSpid); }
    public void Reset() { Db = Srv.DbName(loginDb) ?? "master"; fmtOnly = false; noCount = false; vars.Clear(); }
    public void Close() { }

    public SqlVal GetVar(string name) => vars.TryGetValue(name, out var v) ? v : null;
    public bool FunctionParamIsString(string name) => funcParamTypes != null && funcParamTypes.TryGetValue(name, out var t) && Tsql.IsStringType(t);

    // ---------- entry points ----------
    public void RunBatch(string sql, List<(string, SqlVal)> pars, TokenWriter writer, bool inProc)
    {
        w = writer; doneToken = inProc ? (byte)0xFF : (byte)0xFD;
        vars = new(StringComparer.OrdinalIgnoreCase);
        if (pars != null) foreach (var (n, v) in pars) vars[n] = v;
        try { RunText(sql); }
        catch (ReturnSignal) { }
        catch (OperationCanceledException) { }
        catch (Exception e) { Fail(e, sql); }
    }

    public void RunRpc(string proc, List<(string name, SqlVal val)> pars, TokenWriter writer)
    {
        w = writer; doneToken = 0xFF;
        int status = 0;
        try
        {
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = pars.Count > 0 ? pars[0].val.Value as string : null;
                if (stmt == null) throw new SqlError(8144, "Procedure or function sp_executesql has too many arguments specified.");
                vars = BindExecuteSqlArgs(pars.Count > 1 ? pars[1].val.Value as string : null, pars.Skip(2).Select(p => (string.IsNullOrEmpty(p.name) ? null : p.name, p.val)));
                try { RunText(stmt); } catch (ReturnSignal) { }
            }
            else status = ExecProc(proc, pars.Select(p => (string.IsNullOrEmpty(p.name) ? null : p.name, p.val)).ToList());
            w.ReturnStatus(status);
            w.Done(0xFE, 0, 0xE0, 0);
        }
        catch (OperationCanceledException) { }
        catch (Exception e)
        {
            Fail(e, proc, noDone: true);
            w.Done(0xFE, 0x0002, 0xE0, 0);
        }
    }

    void Fail(Exception e, string what, bool noDone = false)
    {
        int number = 50000; byte cls = 16; string msg;
        switch (e)
        {
            case SqlError se: number = se.Number; cls = se.Class; msg = se.Message; break;
            case TranslateError te: number = 50001; msg = "The SQL Server stand-in cannot run this statement: " + te.Message + ". Statement: " + Short(what); break;
            case DuckDBException de: (number, msg) = MapEngineError(de.Message); break;
            default: msg = "Stand-in internal error: " + e.Message; Console.Error.WriteLine(e); break;
        }
        Console.Error.WriteLine($"[spid {Spid}] error {number}: {msg}\n    in: {Short(what, 400)}");
        if (e is DuckDBException && lastSql != null) Console.Error.WriteLine("    engine SQL: " + Short(lastSql, 4000));
        lastSql = null;
        w.Message(true, number, 1, cls, msg);
        if (!noDone) w.Done(doneToken, 0x0002, 0, 0);
    }
    static string Short(string s, int n = 200) { s = (s ?? "").Replace("\r", " ").Replace("\n", " ").Trim(); return s.Length > n ? s.Substring(0, n) + "…" : s; }
    static (int, string) MapEngineError(string m)
    {
        var x = System.Text.RegularExpressions.Regex.Match(m, "Table with name (\\S+) does not exist");
        if (x.Success) return (208, $"Invalid object name '{x.Groups[1].Value.Trim('"')}'.");
        x = System.Text.RegularExpressions.Regex.Match(m, "(?:Table|View) with name \"?([^\"]+)\"? already exists");
        if (x.Success) return (2714, $"There is already an object named '{x.Groups[1].Value}' in the database.");
        if (m.Contains("Referenced column")) return (207, "Invalid column name: " + m);
        return (50000, m);
    }

    /// <summary>Parses sp_executesql's parameter list ("@a int, @b nvarchar(10), @t dbo.IntList READONLY").</summary>
    static List<(string name, string type, int len)> ParseDecl(string decl)
    {
        var list = new List<(string, string, int)>();
        if (string.IsNullOrWhiteSpace(decl)) return list;
        var parts = new List<string>(); int depth = 0, start = 0;
        for (int i = 0; i < decl.Length; i++)
        {
            if (decl[i] == '(') depth++; else if (decl[i] == ')') depth--;
            else if (decl[i] == ',' && depth == 0) { parts.Add(decl.Substring(start, i - start)); start = i + 1; }
        }
        parts.Add(decl.Substring(start));
        foreach (var part in parts)
        {
            var m = System.Text.RegularExpressions.Regex.Match(part.Trim(), @"^(@\w+)\s+(?:AS\s+)?([\w.\[\]]+)\s*(?:\(\s*(\w+)[^)]*\))?", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!m.Success) throw new SqlError(102, $"Incorrect syntax in the parameter list of sp_executesql: '{part.Trim()}'.", 15);
            var type = m.Groups[2].Value.Replace("[", "").Replace("]", "").ToLowerInvariant();
            if (type == "sysname") type = "nvarchar";
            if (type.Contains('.') && !type.StartsWith("dbo.") && !type.StartsWith("sys.")) type = "dbo." + type.Split('.').Last();
            if (!type.Contains('.') && !IsBuiltinType(type)) type = "dbo." + type;
            int.TryParse(m.Groups[3].Value, out var len);
            list.Add((m.Groups[1].Value, type, len));
        }
        return list;
    }
    static bool IsBuiltinType(string t) => t is "int" or "bigint" or "smallint" or "tinyint" or "bit" or "decimal" or "numeric" or "money" or "smallmoney" or "float" or "real"
        or "datetime" or "datetime2" or "smalldatetime" or "date" or "time" or "datetimeoffset" or "uniqueidentifier" or "binary" or "varbinary" or "image"
        or "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "xml" or "sql_variant" or "timestamp" or "rowversion";

    /// <summary>Binds sp_executesql's arguments (named or by position) to its declared parameters.</summary>
    Dictionary<string, SqlVal> BindExecuteSqlArgs(string decl, IEnumerable<(string name, SqlVal val)> args)
    {
        var d = ParseDecl(decl);
        var scope = new Dictionary<string, SqlVal>(StringComparer.OrdinalIgnoreCase);
        int pos = 0;
        foreach (var (n, v) in args)
        {
            var p = n != null ? d.FirstOrDefault(x => x.name.Equals(n, StringComparison.OrdinalIgnoreCase)) : pos < d.Count ? d[pos] : default;
            pos++;
            if (p.name == null) { if (n != null) scope[n] = v; continue; }
            scope[p.name] = p.type.StartsWith("dbo.") ? new SqlVal(p.type, v.Value) : new SqlVal(p.type, Coerce(v.Value, p.type, p.len));
        }
        foreach (var p in d) if (!scope.ContainsKey(p.name))
            throw new SqlError(8178, $"The parameterized query '({decl})' expects the parameter '{p.name}', which was not supplied.");
        return scope;
    }

    static readonly ConcurrentDictionary<string, TSqlScript> parseCache = new();
    static TSqlScript Parse(string sql)
    {
        if (parseCache.TryGetValue(sql, out var s)) return s;
        var p = new TSql160Parser(true);
        var f = p.Parse(new StringReader(sql), out var errs);
        if (errs.Count > 0) throw new SqlError(102, errs[0].Message + $" (line {errs[0].Line})", 15);
        if (parseCache.Count > 2000) parseCache.Clear();
        parseCache[sql] = (TSqlScript)f;
        return (TSqlScript)f;
    }

    void RunText(string sql)
    {
        var script = Parse(sql);
        var saved = batchText; batchText = sql;
        try { foreach (var b in script.Batches) foreach (var st in b.Statements) Exec(st); }
        finally { batchText = saved; }
    }

    /// <summary>Runs a script file at start (batches separated by GO lines) in the given database.</summary>
    public void RunScript(string text)
    {
        // Only a bare GO line separates batches. Unlike sqlcmd, "GO 3" is not a separator and does
        // not repeat the batch.
        var parts = System.Text.RegularExpressions.Regex.Split(text, @"^\s*GO\s*;?\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        foreach (var part in parts)
        {
            if (string.IsNullOrWhiteSpace(part)) continue;
            var tw = new TokenWriter();
            RunBatch(part, null, tw, false);
        }
    }

    // ---------- statements ----------
    void Done(long count, bool hasCount, int cmd = 0xC1) => w.Done(doneToken, 0x0001 | (hasCount && !noCount ? 0x0010 : 0), cmd, count);
    bool noCount;

    // Cursors of the session: the SELECT, its rows once opened, and the next row to fetch.
    readonly Dictionary<string, (SelectStatement sel, List<object[]> rows, int next)> cursors = new(StringComparer.OrdinalIgnoreCase);
    public int FetchStatus = -1;

    public volatile bool Cancel;
    void Exec(TSqlStatement st)
    {
        // Cancellation is seen only before a statement starts, so an engine statement already
        // running finishes. SQL Server stops the running statement when the client sends an
        // attention.
        if (Cancel) throw new OperationCanceledException();
        using (Srv.Lock.Hold()) ExecLocked(st);
    }

    void ExecLocked(TSqlStatement st)
    {
        switch (st)
        {
            case SelectStatement sel: Select(sel); return;
            case InsertStatement ins: Dml(ins); return;
            case UpdateStatement upd: Dml(upd); return;
            case DeleteStatement del: Dml(del); return;
            case TruncateTableStatement tt:
                {
                    var tr = new Translator(this); var (d, s, n) = tr.Resolve(tt.TableName);
                    CheckDeny(d, s, n, "DELETE");
                    // TRUNCATE runs as a plain DELETE, is checked against DENY DELETE, and reports
                    // no row count. Unlike SQL Server, it does not reset the identity sequence, so
                    // the next inserted identity goes on from the old value.
                    Srv.Exec($"DELETE FROM {tr.QName(tt.TableName)}"); Done(0, false); return;
                }
            case DeclareVariableStatement dv:
                foreach (var d in dv.Declarations)
                {
                    var t = Tsql.TypeOf(d.DataType);
                    object v = d.Value != null ? Coerce(Eval(d.Value), t.name, t.p) : null;
                    vars[d.VariableName.Value] = new SqlVal(t.name, t.name.StartsWith("dbo.") ? new List<object[]>() : v);
                }
                return;
            case DeclareTableVariableStatement dtv:
                // Only column names and types of the declared table are kept. Defaults, identity,
                // keys and other constraints are dropped, so columns left out of an INSERT stay
                // null and duplicate keys are accepted, unlike a SQL Server table variable.
                vars[dtv.Body.VariableName.Value] = new SqlVal("@table:" + string.Join("\n", dtv.Body.Definition.ColumnDefinitions.Select(c => c.ColumnIdentifier.Value + "|" + Tsql.TypeOf(c.DataType).name)), new List<object[]>());
                return;
            case SetVariableStatement sv:
                {
                    var cur = GetVar(sv.Variable.Name) ?? throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".", 15);
                    object v = Eval(sv.Expression);
                    if (sv.AssignmentKind != AssignmentKind.Equals)
                        v = EvalSql($"{Tsql.Lit(cur.Value)} {(sv.AssignmentKind == AssignmentKind.AddEquals ? (cur.Value is string ? "||" : "+") : sv.AssignmentKind == AssignmentKind.SubtractEquals ? "-" : sv.AssignmentKind == AssignmentKind.MultiplyEquals ? "*" : "/")} {Tsql.Lit(v)}");
                    cur.Value = Coerce(v, cur.Type);
                    return;
                }
            case IfStatement ifs:
                if (Truth(ifs.Predicate)) Exec(ifs.ThenStatement); else if (ifs.ElseStatement != null) Exec(ifs.ElseStatement);
                return;
            case WhileStatement ws:
                // The loop stops silently after 1,000,000 passes even if the predicate is still
                // true. SQL Server has no such limit.
                for (int i = 0; i < 1_000_000 && Truth(ws.Predicate); i++) Exec(ws.Statement);
                return;
            case BeginEndBlockStatement be: foreach (var s in be.StatementList.Statements) Exec(s); return;
            // Only the TRY block runs, and the CATCH block never does. An error in TRY ends the
            // batch through Fail, whereas SQL Server would pass control to CATCH.
            case TryCatchStatement tc: foreach (var s in tc.TryStatements.Statements) Exec(s); return;
            case ReturnStatement rs: throw new ReturnSignal(rs.Expression == null ? 0 : System.Convert.ToInt32(Eval(rs.Expression)));
            case PrintStatement ps: w.Message(false, 0, 1, 0, Tsql.ToText(Eval(ps.Expression)) ?? ""); return;
            case ExecuteStatement ex: ExecStmt(ex); return;
            case DeclareCursorStatement dc: cursors[dc.Name.Value] = (dc.CursorDefinition.Select, null, 0); return;
            case OpenCursorStatement oc:
                {
                    var sel = cursors[oc.Cursor.Name.Value].sel;
                    var tr = new Translator(this); tr.LoadColumnTypes(sel);
                    var sql = tr.E(sel); CheckTouched(tr);
                    cursors[oc.Cursor.Name.Value] = (sel, Query(sql).Rows, 0);
                    return;
                }
            case FetchCursorStatement fc:
                {
                    // The fetch direction is ignored: FETCH PRIOR, FIRST, LAST or ABSOLUTE all
                    // take the next row, as FETCH NEXT does. When the rows run out, FetchStatus
                    // becomes -1 (SQL Server's @@FETCH_STATUS value for end of rows) and the
                    // variables keep their values.
                    var c = cursors[fc.Cursor.Name.Value];
                    FetchStatus = c.next < c.rows.Count ? 0 : -1;
                    if (FetchStatus != 0) return;
                    for (int i = 0; i < fc.IntoVariables.Count; i++)
                    {
                        var cur = GetVar(fc.IntoVariables[i].Name) ?? throw new SqlError(137, $"Must declare the scalar variable \"{fc.IntoVariables[i].Name}\".", 15);
                        cur.Value = Coerce(c.rows[c.next][i], cur.Type);
                    }
                    cursors[fc.Cursor.Name.Value] = (c.sel, c.rows, c.next + 1);
                    return;
                }
            // CLOSE does nothing, so later FETCHes go on from the saved row. SQL Server reports an
            // error when fetching from a closed cursor.
            case CloseCursorStatement: return;
            case DeallocateCursorStatement dac: cursors.Remove(dac.Cursor.Name.Value); return;
            case UseStatement us: Use(us.DatabaseName.Value); return;
            case PredicateSetStatement pss:
                if ((pss.Options & SetOptions.FmtOnly) != 0) fmtOnly = pss.IsOn;
                if ((pss.Options & SetOptions.NoCount) != 0) noCount = pss.IsOn;
                return;
            case SetOnOffStatement: case SetCommandStatement: case SetTransactionIsolationLevelStatement: case SetTextSizeStatement: case SetRowCountStatement:
            // Rolling back is refused because every statement is committed by the engine as soon
            // as it runs. BEGIN and COMMIT are accepted and do nothing, so nothing is ever undone,
            // unlike SQL Server.
            case RollbackTransactionStatement: case SaveTransactionStatement: throw new TranslateError("ROLLBACK/SAVE TRANSACTION (each statement commits at once)");
            case BeginTransactionStatement: case CommitTransactionStatement:
            // CHECKPOINT is accepted and does nothing, whereas SQL Server flushes the current
            // database.
            case CheckpointStatement:
                return;
            case InsertBulkStatement ib:
                {
                    var tr = new Translator(this);
                    // Only the target and column list are recorded here. The rows arrive later
                    // through BulkInsert, which writes them as plain INSERT ... VALUES statements
                    // of up to 500 rows, each committed on its own.
                    PendingBulk = tr.QName(ib.To);
                    var (d, s, n) = tr.Resolve(ib.To); CheckDeny(d, s, n, "INSERT");
                    PendingBulkCols = ib.ColumnDefinitions.Select(c => c.Column.ColumnIdentifier.Value).ToList();
                    Done(0, false); return;
                }
        }
        if (ExecServer(st)) return;
        if (ExecDdl(st)) return;
        throw new TranslateError("statement kind " + st.GetType().Name);
    }

    void Use(string db)
    {
        var n = Srv.DbName(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        if (!Srv.CanUseDb(Login, n)) throw new SqlError(916, $"The server principal \"{Login}\" is not able to access the database \"{n}\" under the current security context.", 14);
        var old = Db; Db = n;
        w.EnvChange(1, n, old);
        w.Message(false, 5701, 2, 0, $"Changed database context to '{n}'.");
    }

    bool Truth(BooleanExpression p)
    {
        var tr = new Translator(this);
        tr.LoadColumnTypes(p);
        var v = EvalSql($"CASE WHEN {tr.E(p)} THEN 1 ELSE 0 END");
        return System.Convert.ToInt32(v) == 1;
    }

    public object Eval(ScalarExpression e)
    {
        switch (e)
        {
            case StringLiteral s: return s.Value;
            case IntegerLiteral i: return int.TryParse(i.Value, out var iv) ? iv : long.Parse(i.Value);
            case NullLiteral: return null;
            case IdentifierLiteral il: return il.Value;
            case VariableReference v when GetVar(v.Name) is SqlVal sv: return sv.Value;
        }
        var tr = new Translator(this);
        tr.LoadColumnTypes(e);
        return EvalSql(tr.E(e));
    }
    public object Constant(ScalarExpression e) => Eval(e);
    object EvalSql(string expr)
    {
        var v = Srv.Scalar("SELECT " + expr);
        return Clean(v);
    }
    static object Clean(object v) => v switch
    {
        DBNull => null,
        System.Numerics.BigInteger bi => bi >= long.MinValue && bi <= long.MaxValue ? (object)(long)bi : (decimal)bi,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        TimeOnly t => t.ToTimeSpan(),
        Stream st => ReadAll(st),
        _ => v
    };
    static byte[] ReadAll(Stream s) { var ms = new MemoryStream(); s.CopyTo(ms); return ms.ToArray(); }

    public static object Coerce(object v, string type, int len = 0)
    {
        if (v == null) return null;
        var ci = CultureInfo.InvariantCulture;
        try
        {
            switch (type)
            {
                // A string goes through decimal first, so '1.5' becomes 2 (Convert.ToInt32 on a
                // decimal rounds, with ties to even). SQL Server fails to convert '1.5' to int.
                case "int": return v is bool b1 ? (b1 ? 1 : 0) : System.Convert.ToInt32(v is string s1 ? decimal.Parse(s1, ci) : v, ci);
                case "bigint": return v is bool b2 ? (b2 ? 1L : 0L) : System.Convert.ToInt64(v is string s2 ? decimal.Parse(s2, ci) : v, ci);
                case "smallint": return System.Convert.ToInt16(v, ci);
                case "tinyint": return System.Convert.ToByte(v, ci);
                case "bit": return v is string s3 ? (s3.Equals("true", StringComparison.OrdinalIgnoreCase) || (decimal.TryParse(s3, NumberStyles.Any, ci, out var dv) && dv != 0)) : System.Convert.ToBoolean(v, ci);
                case "decimal": case "numeric": case "money": case "smallmoney": return System.Convert.ToDecimal(v, ci);
                case "float": return System.Convert.ToDouble(v, ci);
                case "real": return System.Convert.ToSingle(v, ci);
                case "datetime": case "datetime2": case "smalldatetime": case "date": case "datetimeoffset":
                    if (v is string ds)
                    {
                        if (DateTime.TryParseExact(ds, new[] { "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "d.M.yyyy", "d.M.yyyy H:mm:ss" }, ci, DateTimeStyles.None, out var dd)) return dd;
                        return DateTime.Parse(ds, ci);
                    }
                    return v is DateOnly don ? don.ToDateTime(TimeOnly.MinValue) : System.Convert.ToDateTime(v, ci);
                case "uniqueidentifier": return v is Guid ? v : Guid.Parse(v.ToString());
                case "varbinary": case "binary": case "image": return v as byte[] ?? Encoding.Unicode.GetBytes(v.ToString());
            }
            if (Tsql.IsStringType(type)) { var s = Tsql.ToText(v); return len > 0 && s.Length > len ? s.Substring(0, len) : s; }
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            throw new SqlError(245, $"Conversion failed when converting the value '{Tsql.ToText(v)}' to data type {type}.");
        }
        return v;
    }

    // ---------- SELECT and DML ----------
    void Select(SelectStatement sel)
    {
        if (sel.QueryExpression is QuerySpecification qs && qs.SelectElements.Any(e => e is SelectSetVariable))
        {
            var tr0 = new Translator(this); tr0.LoadColumnTypes(sel);
            var sets = qs.SelectElements.Cast<SelectSetVariable>().ToList();
            var sb = new StringBuilder("SELECT ");
            sb.Append(string.Join(", ", sets.Select(s => tr0.E(s.Expression))));
            var from = qs.FromClause != null ? " " + tr0.E(qs.FromClause) : "";
            var where = qs.WhereClause != null ? " " + tr0.E(qs.WhereClause) : "";
            var group = qs.GroupByClause != null ? " " + tr0.E(qs.GroupByClause) : "";
            var order = qs.OrderByClause != null ? " " + tr0.E(qs.OrderByClause) : "";
            var top = qs.TopRowFilter != null ? " LIMIT " + tr0.E(qs.TopRowFilter.Expression) : "";
            sb.Append(from).Append(where).Append(group).Append(order).Append(top);
            CheckTouched(tr0);
            var rows = Srv.Rows(sb.ToString());
            if (rows.Count > 0)
            {
                var last = rows[^1];
                for (int i = 0; i < sets.Count; i++)
                {
                    var cur = GetVar(sets[i].Variable.Name) ?? throw new SqlError(137, $"Must declare the scalar variable \"{sets[i].Variable.Name}\".", 15);
                    cur.Value = Coerce(Clean(last[i]), cur.Type);
                }
            }
            LastCount = rows.Count;
            return;
        }
        var tr = new Translator(this);
        tr.LoadColumnTypes(sel);
        var sql = tr.E(sel);
        CheckTouched(tr);
        if (fmtOnly) sql = $"SELECT * FROM ({sql}) AS __f LIMIT 0";
        lastSql = sql;
        ResultSet rs;
        try { rs = Query(sql); }
        catch (DuckDBException e) when (IsPlusOnStrings(e))
        {
            tr = new Translator(this) { PlusAsConcat = true }; tr.LoadColumnTypes(sel);
            sql = tr.E(sel); if (fmtOnly) sql = $"SELECT * FROM ({sql}) AS __f LIMIT 0";
            lastSql = sql; rs = Query(sql);
        }
        LastCount = rs.Rows.Count;
        Emit(rs);
    }

    public ResultSet Query(string sql)
    {
        var rs = new ResultSet();
        using var cmd = Srv.Conn.CreateCommand(); cmd.CommandText = sql;
        using (var r = cmd.ExecuteReader())
        {
            bool hasDecimal = false;
            for (int i = 0; i < r.FieldCount; i++)
            {
                var name = r.GetName(i);
                if (name.StartsWith("__noname")) name = "";
                var kind = r.GetDataTypeName(i) switch
                {
                    "Boolean" => "bit", "TinyInt" or "SmallInt" => "smallint", "Integer" => "int", "BigInt" or "HugeInt" or "UnsignedInteger" => "bigint",
                    "UnsignedTinyInt" => "tinyint", "UnsignedSmallInt" => "int", "UnsignedBigInt" => "decimal", "Float" => "real", "Double" => "float",
                    "Decimal" => "decimal", "Date" => "date", "Time" => "time", "Uuid" => "guid", "Blob" => "varbinary",
                    var t when t.StartsWith("Timestamp") => "datetime",
                    _ => "nvarchar"
                };
                if (kind == "decimal") hasDecimal = true;
                rs.Cols.Add(new Column { Name = name, Kind = kind, Scale = 0 });
            }
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    object v = r.IsDBNull(i) ? null : Clean(r.GetValue(i));
                    var c = rs.Cols[i];
                    if (v != null && c.Kind == "nvarchar" && v is not string) v = Tsql.ToText(v);
                    if (v is string s && s.Length > 4000) c.Max = true;
                    if (v is byte[] bb && bb.Length > 8000) c.Max = true;
                    if (v is decimal dm && c.Kind == "decimal") c.Scale = Math.Max(c.Scale, dm.Scale);
                    row[i] = v;
                }
                rs.Rows.Add(row);
            }
            if (hasDecimal)
            {
                try
                {
                    var desc = Srv.Rows("DESCRIBE " + sql);
                    for (int i = 0; i < rs.Cols.Count && i < desc.Count; i++)
                    {
                        var m = System.Text.RegularExpressions.Regex.Match(desc[i][1]?.ToString() ?? "", @"DECIMAL\((\d+),(\d+)\)");
                        if (m.Success && rs.Cols[i].Kind == "decimal") { rs.Cols[i].Precision = int.Parse(m.Groups[1].Value); rs.Cols[i].Scale = int.Parse(m.Groups[2].Value); }
                    }
                }
                catch (DuckDBException) { foreach (var c in rs.Cols) if (c.Kind == "decimal") c.Precision = 38; }
            }
        }
        return rs;
    }

    void CheckTouched(Translator tr)
    {
        if (tr.Touched.Count == 0 || Srv.IsSysadmin(Login)) return;
        foreach (var (d, s, n, a) in tr.Touched.Distinct()) CheckDeny(d, s, n, a);
    }
    void CheckDeny(string db, string schema, string name, string action)
    {
        if (Srv.IsDenied(db, Login, schema, name, action))
            throw new SqlError(229, $"The {action} permission was denied on the object '{name}', database '{db}', schema '{schema}'.", 14);
    }

    void Dml(TSqlStatement st)
    {
        if (st is InsertStatement iv && iv.InsertSpecification.Target is VariableTableReference vt) { InsertIntoTableVariable(iv, vt); return; }
        var tr = new Translator(this);
        var sql = TranslateDml(st, tr, out var target, out var action);
        if (sql == null) { Done(0, true); return; }
        CheckDeny(target.db, target.schema, target.name, action);
        CheckTouched(tr);
        lastSql = sql;
        int n;
        try { n = Srv.Exec(sql); }
        catch (DuckDBException e) when (IsPlusOnStrings(e))
        {
            tr = new Translator(this) { PlusAsConcat = true };
            sql = TranslateDml(st, tr, out _, out _); lastSql = sql;
            n = Srv.Exec(sql);
        }
        LastCount = n;
        if (action == "INSERT" && n > 0)
        {
            var ident = IdentityColumn(target.db, target.name);
            // The identity is read as the column's largest value after the insert, not the value
            // this session generated. Another session's insert, or an explicitly inserted larger
            // value, shows up here. SQL Server's @@IDENTITY and SCOPE_IDENTITY give the session's
            // own last generated value.
            if (ident != null) LastIdentity = System.Convert.ToDecimal(Srv.Scalar($"SELECT max({Tsql.Q(ident)}) FROM {Tsql.Q(target.db)}.{Tsql.Q(target.schema)}.{Tsql.Q(target.name)}"));
        }
        Done(n, true, action == "INSERT" ? 0xC3 : action == "UPDATE" ? 0xC5 : 0xC4);
    }
    string lastSql;
    static bool IsPlusOnStrings(DuckDBException e) => e.Message.Contains("+(VARCHAR") || e.Message.Contains("+(STRING_LITERAL") || (e.Message.Contains("'+(") && e.Message.Contains("VARCHAR"));

    /// <summary>Translates INSERT/UPDATE/DELETE to one engine statement (null: nothing to insert).</summary>
    public string TranslateDml(TSqlStatement st, Translator tr, out (string db, string schema, string name) target, out string action)
    {
        tr.LoadColumnTypes(st);
        string sql;
        switch (st)
        {
            case InsertStatement ins:
                {
                    var spec = ins.InsertSpecification;
                    if (spec.Target is not NamedTableReference nt) throw new TranslateError("INSERT into a table variable");
                    target = tr.Resolve(nt.SchemaObject); action = "INSERT";
                    var q = tr.QName(nt.SchemaObject);
                    var cols = spec.Columns.Select(c => Tsql.Q(c.MultiPartIdentifier.Identifiers.Last().Value)).ToList();
                    if (cols.Count == 0)
                    {
                        var ident = IdentityColumn(target.db, target.name);
                        if (ident != null)
                            cols = Srv.Rows($"SELECT column_name FROM information_schema.columns WHERE table_catalog={Tsql.Str(target.db)} AND lower(table_schema)=lower({Tsql.Str(target.schema)}) AND lower(table_name)=lower({Tsql.Str(target.name)}) AND column_name <> {Tsql.Str(ident)} ORDER BY ordinal_position").Select(r => Tsql.Q((string)r[0])).ToList();
                    }
                    string src;
                    if (spec.InsertSource is ExecuteInsertSource eis)
                    {
                        var res = CaptureExec(eis.Execute);
                        if (res.Rows.Count == 0) return null;
                        src = "VALUES " + string.Join(", ", res.Rows.Select(r => "(" + string.Join(", ", r.Select(Tsql.Lit)) + ")"));
                    }
                    else src = tr.E(spec.InsertSource);
                    sql = $"INSERT INTO {q}{(cols.Count > 0 ? " (" + string.Join(", ", cols) + ")" : "")} {src}";
                    break;
                }
            case UpdateStatement upd:
                {
                    var spec = upd.UpdateSpecification;
                    // UPDATE TOP is not supported and fails with error 50001, although SQL Server
                    // accepts it.
                    if (spec.TopRowFilter != null) throw new TranslateError("UPDATE TOP");
                    if (spec.Target is not NamedTableReference nt) throw new TranslateError("UPDATE of a table variable");
                    action = "UPDATE";
                    var (real, alias) = FindTarget(nt, spec.FromClause, tr);
                    target = tr.Resolve(real.SchemaObject);
                    var q = tr.QName(real.SchemaObject);
                    var sets = spec.SetClauses.Select(s => s as AssignmentSetClause ?? throw new TranslateError("SET clause " + s.GetType().Name)).ToList();
                    // The T-SQL form that assigns a variable while updating (SET @v = col = ...)
                    // is not supported here, unlike in SQL Server.
                    if (sets.Any(s => s.Variable != null)) throw new TranslateError("UPDATE that assigns variables");
                    string Val(AssignmentSetClause s)
                    {
                        var v = tr.E(s.NewValue);
                        if (s.AssignmentKind == AssignmentKind.Equals) return v;
                        var col = Tsql.Q(s.Column.MultiPartIdentifier.Identifiers.Last().Value);
                        return s.AssignmentKind switch { AssignmentKind.AddEquals => $"({col} + {v})", AssignmentKind.SubtractEquals => $"({col} - {v})", AssignmentKind.MultiplyEquals => $"({col} * {v})", _ => $"({col} / {v})" };
                    }
                    if (spec.FromClause == null)
                        sql = $"UPDATE {q} SET {string.Join(", ", sets.Select(s => Tsql.Q(s.Column.MultiPartIdentifier.Identifiers.Last().Value) + " = " + Val(s)))}{(spec.WhereClause != null ? " " + tr.E(spec.WhereClause) : "")}";
                    else
                    {
                        var vals = sets.Select((s, i) => Val(s) + " AS __v" + i).ToList();
                        sql = $"UPDATE {q} AS __t SET {string.Join(", ", sets.Select((s, i) => Tsql.Q(s.Column.MultiPartIdentifier.Identifiers.Last().Value) + " = __s.__v" + i))} " +
                              $"FROM (SELECT {Tsql.Q(alias)}.rowid AS __rid, {string.Join(", ", vals)} {tr.E(spec.FromClause)}{(spec.WhereClause != null ? " " + tr.E(spec.WhereClause) : "")}) AS __s WHERE __t.rowid = __s.__rid";
                    }
                    break;
                }
            case DeleteStatement del:
                {
                    var spec = del.DeleteSpecification;
                    // DELETE TOP with PERCENT or WITH TIES is refused, while plain DELETE TOP (n)
                    // is run as a rowid subquery with LIMIT.
                    if (spec.TopRowFilter != null && (spec.TopRowFilter.Percent || spec.TopRowFilter.WithTies)) throw new TranslateError("DELETE TOP PERCENT");
                    if (spec.Target is not NamedTableReference nt) throw new TranslateError("DELETE from a table variable");
                    action = "DELETE";
                    var (real, alias) = FindTarget(nt, spec.FromClause, tr);
                    target = tr.Resolve(real.SchemaObject);
                    var q = tr.QName(real.SchemaObject);
                    if (spec.TopRowFilter != null)
                        sql = $"DELETE FROM {q} AS __t WHERE __t.rowid IN (SELECT {Tsql.Q(alias)}.rowid {(spec.FromClause != null ? tr.E(spec.FromClause) : "FROM " + q + " AS " + Tsql.Q(alias))}{(spec.WhereClause != null ? " " + tr.E(spec.WhereClause) : "")} LIMIT {tr.E(spec.TopRowFilter.Expression)})";
                    else if (spec.FromClause == null) sql = $"DELETE FROM {q}{(spec.WhereClause != null ? " " + tr.E(spec.WhereClause) : "")}";
                    else sql = $"DELETE FROM {q} AS __t WHERE __t.rowid IN (SELECT {Tsql.Q(alias)}.rowid {tr.E(spec.FromClause)}{(spec.WhereClause != null ? " " + tr.E(spec.WhereClause) : "")})";
                    break;
                }
            default: throw new TranslateError(st.GetType().Name);
        }
        return sql;
    }

    /// <summary>INSERT INTO @tablevariable (VALUES or SELECT): the rows are computed by the engine and kept in the variable.</summary>
    void InsertIntoTableVariable(InsertStatement ins, VariableTableReference vt)
    {
        var v = GetVar(vt.Variable.Name) ?? throw new SqlError(1087, $"Must declare the table variable \"{vt.Variable.Name}\".", 15);
        if (v.Value is not List<object[]> rows) throw new SqlError(1087, $"Must declare the table variable \"{vt.Variable.Name}\".", 15);
        var cols = TableTypeColumns(v.Type);
        var spec = ins.InsertSpecification;
        var tr = new Translator(this); tr.LoadColumnTypes(ins);
        string src = spec.InsertSource switch
        {
            SelectInsertSource sis => tr.E(sis.Select),
            ValuesInsertSource vis => "SELECT * FROM (" + tr.E(vis) + ") AS __v",
            _ => throw new TranslateError("INSERT ... EXEC into a table variable")
        };
        var target = spec.Columns.Count > 0 ? spec.Columns.Select(c => cols.FindIndex(x => x.name.Equals(c.MultiPartIdentifier.Identifiers.Last().Value, StringComparison.OrdinalIgnoreCase))).ToList() : Enumerable.Range(0, cols.Count).ToList();
        CheckTouched(tr);
        var got = Srv.Rows(src);
        foreach (var r in got)
        {
            var row = new object[cols.Count];
            for (int i = 0; i < target.Count && i < r.Length; i++) if (target[i] >= 0) row[target[i]] = Coerce(Clean(r[i]), cols[target[i]].type);
            rows.Add(row);
        }
        LastCount = got.Count;
        Done(got.Count, true, 0xC3);
    }

    /// <summary>For UPDATE/DELETE with FROM, finds the FROM item the target names (alias or table).</summary>
    (NamedTableReference table, string alias) FindTarget(NamedTableReference target, FromClause from, Translator tr)
    {
        var tname = target.SchemaObject.BaseIdentifier.Value;
        if (from == null) return (target, tname);
        NamedTableReference found = null;
        void Walk(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n:
                    if (found == null && target.SchemaObject.SchemaIdentifier == null && n.Alias != null && n.Alias.Value.Equals(tname, StringComparison.OrdinalIgnoreCase)) found = n;
                    else if (found == null && n.SchemaObject.BaseIdentifier.Value.Equals(tname, StringComparison.OrdinalIgnoreCase)) found = n;
                    break;
                case JoinTableReference j: Walk(j.FirstTableReference); Walk(j.SecondTableReference); break;
                case JoinParenthesisTableReference p: Walk(p.Join); break;
            }
        }
        foreach (var t in from.TableReferences) Walk(t);
        if (found == null) throw new TranslateError($"UPDATE/DELETE target {tname} not found in FROM");
        return (found, found.Alias?.Value ?? found.SchemaObject.BaseIdentifier.Value);
    }

    public string IdentityColumn(string db, string table) =>
        Srv.Scalar($"SELECT min(column_name) FROM information_schema.columns WHERE table_catalog={Tsql.Str(db)} AND table_schema='dbo' AND lower(table_name)=lower({Tsql.Str(table)}) AND column_default LIKE 'nextval(%__identity_%'") as string;

    public int BulkInsert(string qtable, List<string> cols, List<object[]> rows)
    {
        if (qtable == null) throw new SqlError(4861, "Bulk load without a preceding INSERT BULK statement.");
        using (Srv.Lock.Hold())
        {
            int done = 0;
            for (int i = 0; i < rows.Count; i += 500)
            {
                var chunk = rows.Skip(i).Take(500);
                var sql = $"INSERT INTO {qtable} ({string.Join(", ", cols.Select(Tsql.Q))}) VALUES " + string.Join(", ", chunk.Select(r => "(" + string.Join(", ", r.Select(Tsql.Lit)) + ")"));
                done += Srv.Exec(sql);
            }
            return done;
        }
    }
}
