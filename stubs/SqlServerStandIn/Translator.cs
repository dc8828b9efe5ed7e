// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// Translates T-SQL (ScriptDom AST) into DuckDB SQL. Unknown nodes are copied token by token with their
// children translated; the handlers below rewrite what DuckDB spells differently.
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public static class Tsql
{
    public static string Q(string id) => "\"" + (id ?? "").Replace("\"", "\"\"") + "\"";
    public static string Str(string s) => "'" + s.Replace("'", "''") + "'";
    public static string Lit(object v) => v switch
    {
        null => "NULL",
        DBNull => "NULL",
        string s => Str(s),
        bool b => b ? "true" : "false",
        DateTime d => "TIMESTAMP '" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'",
        DateOnly d => "DATE '" + d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'",
        TimeSpan t => "TIME '" + t.ToString("c", CultureInfo.InvariantCulture) + "'",
        TimeOnly t => "TIME '" + t.ToString("HH:mm:ss.fffffff", CultureInfo.InvariantCulture) + "'",
        Guid g => "CAST('" + g + "' AS UUID)",
        byte[] b => "from_hex('" + Convert.ToHexString(b) + "')",
        double d => "CAST(" + d.ToString("R", CultureInfo.InvariantCulture) + " AS DOUBLE)",
        float f => "CAST(" + f.ToString("R", CultureInfo.InvariantCulture) + " AS REAL)",
        decimal m => "CAST(" + m.ToString(CultureInfo.InvariantCulture) + " AS DECIMAL(38," + Math.Min((int)m.Scale, 37) + "))",
        long l => "CAST(" + l + " AS BIGINT)",
        short s => "CAST(" + s + " AS SMALLINT)",
        byte b => "CAST(" + b + " AS UTINYINT)",
        System.Numerics.BigInteger bi => "CAST(" + bi + " AS HUGEINT)",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => Str(v.ToString())
    };
    public static string ToText(object v) => v switch
    {
        string s => s,
        bool b => b ? "1" : "0",
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v?.ToString()
    };

    /// <summary>DuckDB column type for a T-SQL type name (lower case, without length).</summary>
    public static string DuckType(string t, int p = 18, int s = 0) => t switch
    {
        "int" => "INTEGER", "bigint" => "BIGINT", "smallint" => "SMALLINT", "tinyint" => "UTINYINT", "bit" => "BOOLEAN",
        "decimal" or "numeric" => $"DECIMAL({Math.Min(p, 38)},{s})", "money" => "DECIMAL(19,4)", "smallmoney" => "DECIMAL(10,4)",
        "float" => "DOUBLE", "real" => "REAL",
        "datetime" or "datetime2" or "smalldatetime" or "datetimeoffset" => "TIMESTAMP", "date" => "DATE", "time" => "TIME",
        "uniqueidentifier" => "UUID", "binary" or "varbinary" or "image" or "timestamp" or "rowversion" => "BLOB",
        _ => "VARCHAR"
    };
    public static bool IsStringType(string t) => t is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" or "xml" or "sql_variant";

    public static (string name, int p, int s, bool hasLen) TypeOf(DataTypeReference dt)
    {
        if (dt is SqlDataTypeReference sd)
        {
            string n = sd.SqlDataTypeOption.ToString().ToLowerInvariant();
            var ps = sd.Parameters.Select(x => x.Value).ToList();
            int p = 18, s = 0;
            if (n is "decimal" or "numeric") { if (ps.Count > 0) int.TryParse(ps[0], out p); if (ps.Count > 1) int.TryParse(ps[1], out s); }
            if (n == "float" && ps.Count > 0 && int.TryParse(ps[0], out var fp) && fp <= 24) n = "real";
            if (ps.Count > 0 && !(n is "decimal" or "numeric")) int.TryParse(ps[0], out p);
            if (ps.Count > 0 && ps[0].Equals("max", StringComparison.OrdinalIgnoreCase)) p = -1;
            return (n, p, s, ps.Count > 0 && !(n is "decimal" or "numeric" or "float"));
        }
        if (dt is XmlDataTypeReference) return ("xml", 0, 0, false);
        var name = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
        if (name == "sysname") return ("nvarchar", 128, 0, true);
        var schema = dt.Name.SchemaIdentifier?.Value?.ToLowerInvariant() ?? "dbo";
        return (schema + "." + name, 0, 0, false);
    }
    public static string DuckType(DataTypeReference dt) { var (n, p, s, _) = TypeOf(dt); return DuckType(n, p, s); }

    public static string DateFmt(int style) => style switch
    {
        104 => "%d.%m.%Y", 4 => "%d.%m.%y", 103 => "%d/%m/%Y", 3 => "%d/%m/%y", 101 => "%m/%d/%Y", 1 => "%m/%d/%y",
        112 => "%Y%m%d", 12 => "%y%m%d", 120 or 20 => "%Y-%m-%d %H:%M:%S", 121 or 21 or 126 or 127 => "%Y-%m-%d %H:%M:%S.%g",
        23 => "%Y-%m-%d", 102 => "%Y.%m.%d", 2 => "%y.%m.%d", 105 => "%d-%m-%Y", 108 or 8 or 24 => "%H:%M:%S", 106 => "%d %b %Y",
        _ => null
    };
    /// <summary>
    /// Object ids come from a hash of the lower-cased db.schema.name. Equal names always give equal
    /// ids, and a dropped and re-created object keeps its id. SQL Server instead assigns a fresh id
    /// whenever an object is created.
    /// </summary>
    public static int ObjectId(string db, string schema, string name)
    {
        unchecked
        {
            int h = 17;
            foreach (var ch in (db + "." + schema + "." + name).ToLowerInvariant()) h = h * 31 + ch;
            return (h & 0x3FFFFFFF) | 0x10000;
        }
    }
}

public sealed class TranslateError : Exception { public TranslateError(string m) : base(m) { } }

public sealed class Translator
{
    readonly Session ses; readonly Server srv;
    public Dictionary<string, string> ParamMap;          // inside CREATE FUNCTION: @x -> macro parameter
    public bool PlusAsConcat;                            // retry after the engine refused `+` on strings: unknown operands are strings
    public string AliasSuffix;                           // inside CREATE FUNCTION: makes table aliases unique (macros are expanded in place)
    string A(string alias) => Tsql.Q(alias + AliasSuffix);
    public readonly List<(string db, string schema, string name, string action)> Touched = new();
    Dictionary<string, bool> stringCols;                 // column name -> is a string column (for `+`)
    Dictionary<string, bool> fracCols;                   // column name -> decimal/float column (CAST to int truncates)
    Dictionary<string, bool> boolCols;                   // column name -> bit column
    Dictionary<string, bool> dateCols;                   // column name -> date/time column (a string compared with it is a date)
    int noname;
    public Translator(Session s) { ses = s; srv = s.Srv; }
    string Db => ses.Db;

    // ---------- generic token-copying emitter ----------
    static readonly ConcurrentDictionary<Type, PropertyInfo[]> childProps = new();
    static PropertyInfo[] ChildProps(Type t) => childProps.GetOrAdd(t, tt => tt.GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.GetIndexParameters().Length == 0 && p.Name != "ScriptTokenStream" &&
            (typeof(TSqlFragment).IsAssignableFrom(p.PropertyType) ||
             (p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments().Length == 1 && typeof(TSqlFragment).IsAssignableFrom(p.PropertyType.GetGenericArguments()[0]))))
        .ToArray());
    static IEnumerable<TSqlFragment> Children(TSqlFragment f)
    {
        foreach (var p in ChildProps(f.GetType()))
        {
            var v = p.GetValue(f);
            if (v is TSqlFragment c) yield return c;
            else if (v is System.Collections.IEnumerable e) foreach (var x in e) if (x is TSqlFragment cx) yield return cx;
        }
    }

    string Generic(TSqlFragment f, Func<TSqlFragment, bool> skip = null)
    {
        var sb = new StringBuilder();
        int pos = f.FirstTokenIndex;
        foreach (var k in Children(f).Where(c => c.FirstTokenIndex >= 0).OrderBy(c => c.FirstTokenIndex))
        {
            if (k.FirstTokenIndex < pos || k.LastTokenIndex > f.LastTokenIndex) continue;
            Tokens(sb, f, pos, k.FirstTokenIndex - 1);
            if (skip == null || !skip(k)) sb.Append(E(k));
            pos = k.LastTokenIndex + 1;
        }
        Tokens(sb, f, pos, f.LastTokenIndex);
        return sb.ToString();
    }
    static void Tokens(StringBuilder sb, TSqlFragment f, int from, int to)
    {
        var ts = f.ScriptTokenStream;
        for (int i = from; i <= to; i++)
        {
            var t = ts[i];
            switch (t.TokenType)
            {
                case TSqlTokenType.SingleLineComment: case TSqlTokenType.MultilineComment: case TSqlTokenType.WhiteSpace: sb.Append(' '); break;
                case TSqlTokenType.QuotedIdentifier: sb.Append(Tsql.Q(Unquote(t.Text))); break;
                case TSqlTokenType.UnicodeStringLiteral: sb.Append(t.Text.Substring(1)); break;
                case TSqlTokenType.Semicolon: break;
                default: sb.Append(t.Text); break;
            }
        }
    }
    static string Unquote(string s) => s.Length >= 2 && (s[0] == '[' || s[0] == '"') ? s.Substring(1, s.Length - 2).Replace(s[0] == '[' ? "]]" : "\"\"", s[0] == '[' ? "]" : "\"") : s;

    /// <summary>Translates any fragment.</summary>
    public string E(TSqlFragment f)
    {
        if (f == null) return "";
        switch (f)
        {
            case Identifier id: return Tsql.Q(id.Value);
            case StringLiteral s: return Tsql.Str(FixDateLiteral(s.Value));
            case IntegerLiteral i: return i.Value;
            case NumericLiteral n: return n.Value;
            case MoneyLiteral m: return m.Value.TrimStart('$');
            case NullLiteral: return "NULL";
            case BinaryLiteral b: return "from_hex('" + b.Value.Substring(2) + "')";
            case DefaultLiteral: return "DEFAULT";
            case IdentifierLiteral il: return Tsql.Q(il.Value);
            case VariableReference v: return Var(v.Name);
            case GlobalVariableExpression g: return Global(g.Name);
            case ColumnReferenceExpression c: return Column(c);
            case FunctionCall fc: return Function(fc);
            case CastCall cc: return Cast(cc.Parameter, cc.DataType, false);
            case TryCastCall tc: return Cast(tc.Parameter, tc.DataType, true);
            case ConvertCall cv: return Convert(cv.Parameter, cv.DataType, cv.Style, false);
            case TryConvertCall tcv: return Convert(tcv.Parameter, tcv.DataType, tcv.Style, true);
            case IIfCall iif: return $"(CASE WHEN {E(iif.Predicate)} THEN {E(iif.ThenExpression)} ELSE {E(iif.ElseExpression)} END)";
            // CURRENT_USER, SESSION_USER, USER and SYSTEM_USER all give the login name here. SQL
            // Server returns the database user name, such as dbo, for CURRENT_USER and USER.
            case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? Tsql.Lit(DateTime.Now) : Tsql.Str(ses.Login);
            case LeftFunctionCall lf: return $"left({string.Join(", ", lf.Parameters.Select(E))})";
            case RightFunctionCall rf: return $"right({string.Join(", ", rf.Parameters.Select(E))})";
            case BinaryExpression be: return Binary(be);
            case BooleanComparisonExpression bc when IsDate(bc.FirstExpression) || IsDate(bc.SecondExpression): return DateComparison(bc);
            // LIKE always matches without regard to case, whatever the collation. SQL Server is
            // only case-insensitive under a case-insensitive collation.
            case LikePredicate lp: return $"({E(lp.FirstExpression)} {(lp.NotDefined ? "NOT " : "")}ILIKE {E(lp.SecondExpression)}{(lp.EscapeExpression != null ? " ESCAPE " + E(lp.EscapeExpression) : "")})";
            case SelectScalarExpression sse: return SelectElement(sse);
            case SelectSetVariable: throw new TranslateError("a SELECT that assigns variables cannot be mixed with a result set");
            case QuerySpecification qs: return Query(qs);
            case TopRowFilter: return "";
            case OffsetClause oc: return $" LIMIT {E(oc.FetchExpression)} OFFSET {E(oc.OffsetExpression)} ";
            case NamedTableReference nt: return Table(nt);
            case QueryDerivedTable qd: return "(" + E(qd.QueryExpression) + ")" + (qd.Alias != null ? " AS " + A(qd.Alias.Value) : "") + (qd.Columns.Count > 0 ? "(" + string.Join(", ", qd.Columns.Select(c => Tsql.Q(c.Value))) + ")" : "");
            case SchemaObjectFunctionTableReference ft: return FunctionTable(ft);
            case VariableTableReference vt: return VarTable(vt.Variable.Name, vt.Alias?.Value);
            case UnqualifiedJoin uj when uj.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply: return $"{E(uj.FirstTableReference)} LEFT JOIN LATERAL {E(uj.SecondTableReference)} ON true";
            case UnqualifiedJoin uj when uj.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply: return $"{E(uj.FirstTableReference)} CROSS JOIN LATERAL {E(uj.SecondTableReference)}";
            case QualifiedJoin qj: return $"{E(qj.FirstTableReference)} {JoinKw(qj.QualifiedJoinType)} {E(qj.SecondTableReference)} ON {E(qj.SearchCondition)}";
            case OptimizerHint: case TableHint: return "";
            case SelectStatement ss:
                if (ss.Into != null) throw new TranslateError("SELECT ... INTO");
                return (ss.WithCtesAndXmlNamespaces != null ? E(ss.WithCtesAndXmlNamespaces) + " " : "") + E(ss.QueryExpression);
            case ScalarSubquery sq: return "(" + E(sq.QueryExpression) + ")";
        }
        return Generic(f);
    }

    static string JoinKw(QualifiedJoinType t) => t switch
    {
        QualifiedJoinType.Inner => "INNER JOIN", QualifiedJoinType.LeftOuter => "LEFT JOIN", QualifiedJoinType.RightOuter => "RIGHT JOIN", _ => "FULL JOIN"
    };

    static readonly Regex dmy = new(@"^(\d{1,2})\.(\d{1,2})\.(\d{4})( \d{1,2}:\d{2}(:\d{2}(\.\d+)?)?)?$");
    /// <summary>The program writes dates like '31.12.1899' (German DATEFORMAT dmy); DuckDB reads ISO only.</summary>
    static readonly Regex mdy = new(@"^(\d{1,2})/(\d{1,2})/(\d{4})( \d{1,2}:\d{2}(:\d{2}(\.\d+)?)?)?$");
    static string FixDateLiteral(string s)
    {
        var m = dmy.Match(s);
        if (m.Success) return $"{m.Groups[3].Value}-{m.Groups[2].Value.PadLeft(2, '0')}-{m.Groups[1].Value.PadLeft(2, '0')}{m.Groups[4].Value}";
        m = mdy.Match(s);
        if (m.Success) return $"{m.Groups[3].Value}-{m.Groups[1].Value.PadLeft(2, '0')}-{m.Groups[2].Value.PadLeft(2, '0')}{m.Groups[4].Value}";
        return s;
    }

    string Var(string name)
    {
        if (ParamMap != null && ParamMap.TryGetValue(name.ToLowerInvariant(), out var p)) return p;
        var v = ses.GetVar(name) ?? throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);
        if (v.Value is List<object[]>) throw new TranslateError($"table variable {name} used as a scalar");
        if (v.Value == null) return $"CAST(NULL AS {Tsql.DuckType(v.Type)})";
        if (v.Value is string s && !Tsql.IsStringType(v.Type)) return $"CAST({Tsql.Str(s)} AS {Tsql.DuckType(v.Type)})";
        return Tsql.Lit(v.Value);
    }

    string Global(string name) => name.ToUpperInvariant() switch
    {
        "@@VERSION" => Tsql.Str(Session.Version),
        "@@SERVERNAME" => "'STANDIN'",
        "@@SERVICENAME" => "'MSSQLSERVER'",
        "@@TRANCOUNT" => "0",
        "@@ROWCOUNT" => ses.LastCount.ToString(),
        "@@IDENTITY" => ses.LastIdentity == null ? "CAST(NULL AS DECIMAL(38,0))" : $"CAST({ses.LastIdentity} AS DECIMAL(38,0))",
        "@@SPID" => "CAST(" + ses.Spid + " AS SMALLINT)",
        "@@LANGUAGE" => "'us_english'",
        "@@ERROR" => "0",
        "@@FETCH_STATUS" => ses.FetchStatus.ToString(),
        "@@DATEFIRST" => "CAST(7 AS UTINYINT)",
        _ => throw new TranslateError("global variable " + name)
    };

    string Column(ColumnReferenceExpression c)
    {
        if (c.ColumnType == ColumnType.Wildcard)
            return c.MultiPartIdentifier == null ? "*" : A(c.MultiPartIdentifier.Identifiers.Last().Value) + ".*";
        if (c.MultiPartIdentifier == null) throw new TranslateError("column type " + c.ColumnType);
        var ids = c.MultiPartIdentifier.Identifiers;
        if (ids.Count == 1) return Tsql.Q(ids[0].Value);
        return A(ids[ids.Count - 2].Value) + "." + Tsql.Q(ids[ids.Count - 1].Value);
    }

    // ---------- SELECT ----------
    string SelectElement(SelectScalarExpression s)
    {
        var e = E(s.Expression);
        if (s.ColumnName != null) return e + " AS " + Tsql.Q(s.ColumnName.Value);
        if (s.Expression is ColumnReferenceExpression) return e;
        return e + " AS " + Tsql.Q("__noname" + (noname++));
    }

    string Query(QuerySpecification qs)
    {
        var body = Generic(qs);
        if (qs.TopRowFilter != null && qs.OffsetClause == null)
        {
            if (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies) throw new TranslateError("TOP PERCENT / WITH TIES");
            body += " LIMIT " + E(qs.TopRowFilter.Expression);
        }
        return body;
    }

    string Table(NamedTableReference nt)
    {
        var name = nt.SchemaObject;
        string alias = nt.Alias != null ? " AS " + A(nt.Alias.Value) : AliasSuffix != null ? " AS " + A(nt.SchemaObject.BaseIdentifier.Value) : "";
        var schema = name.SchemaIdentifier?.Value ?? "dbo";
        var db = name.DatabaseIdentifier?.Value ?? Db;
        var baseName = name.BaseIdentifier.Value;
        // Temporary tables, like SELECT ... INTO and TOP PERCENT / WITH TIES elsewhere, raise a
        // TranslateError instead of running as they would in SQL Server.
        if (baseName.StartsWith("#")) throw new TranslateError("temporary table " + baseName);
        var realDb = srv.DbName(db);
        if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
        {
            if (realDb == null) throw new SqlError(208, $"Invalid object name '{db}.{schema}.{baseName}'.");
            return Catalog.View(ses, realDb, schema.ToLowerInvariant(), baseName.ToLowerInvariant()) + (nt.Alias != null ? alias : " AS " + A(baseName));
        }
        if (realDb == null) throw new SqlError(208, $"Invalid object name '{Full(name)}'.");
        Touched.Add((realDb, schema, baseName, "SELECT"));
        return Tsql.Q(realDb) + "." + Tsql.Q(schema) + "." + Tsql.Q(baseName) + alias;
    }
    static string Full(SchemaObjectName n) => string.Join(".", n.Identifiers.Select(i => i.Value));

    public (string db, string schema, string name) Resolve(SchemaObjectName n)
    {
        var db = n.DatabaseIdentifier?.Value ?? Db;
        var realDb = srv.DbName(db) ?? throw new SqlError(208, $"Invalid object name '{Full(n)}'.");
        return (realDb, n.SchemaIdentifier?.Value ?? "dbo", n.BaseIdentifier.Value);
    }
    public string QName(SchemaObjectName n) { var (d, s, b) = Resolve(n); return Tsql.Q(d) + "." + Tsql.Q(s) + "." + Tsql.Q(b); }

    string FunctionTable(SchemaObjectFunctionTableReference ft)
    {
        var args = string.Join(", ", ft.Parameters.Select(E));
        return $"{QName(ft.SchemaObject)}({args})" + (ft.Alias != null ? " AS " + A(ft.Alias.Value) : "");
    }

    public string VarTable(string name, string alias)
    {
        var v = ses.GetVar(name) ?? throw new SqlError(1087, $"Must declare the table variable \"{name}\".", 15);
        var cols = ses.TableTypeColumns(v.Type);
        var rows = v.Value as List<object[]> ?? new List<object[]>();
        string a = " AS " + A(alias ?? name.TrimStart('@'));
        if (rows.Count == 0)
            return "(SELECT " + string.Join(", ", cols.Select(c => $"CAST(NULL AS {Tsql.DuckType(c.type)}) AS {Tsql.Q(c.name)}")) + " WHERE false)" + a;
        var vals = string.Join(", ", rows.Select(r => "(" + string.Join(", ", r.Select((x, i) => $"CAST({Tsql.Lit(x)} AS {Tsql.DuckType(cols[Math.Min(i, cols.Count - 1)].type)})")) + ")"));
        return $"(SELECT * FROM (VALUES {vals}) AS __v({string.Join(", ", cols.Select(c => Tsql.Q(c.name)))})){a}";
    }

    // ---------- expressions ----------
    string Binary(BinaryExpression be)
    {
        var l = E(be.FirstExpression); var r = E(be.SecondExpression);
        switch (be.BinaryExpressionType)
        {
            case BinaryExpressionType.Add:
                if (IsStringy(be.FirstExpression) || IsStringy(be.SecondExpression)) return $"({l} || {r})";
                if (PlusAsConcat && !IsNumeric(be.FirstExpression) && !IsNumeric(be.SecondExpression)) return $"({l} || {r})";
                return $"({l} + {r})";
            case BinaryExpressionType.Subtract: return $"({l} - {r})";
            case BinaryExpressionType.Multiply: return $"({l} * {r})";
            case BinaryExpressionType.Divide: return $"({l} / {r})";
            case BinaryExpressionType.Modulo: return $"({l} % {r})";
            case BinaryExpressionType.BitwiseAnd: return $"({l} & {r})";
            case BinaryExpressionType.BitwiseOr: return $"({l} | {r})";
            case BinaryExpressionType.BitwiseXor: return $"xor({l}, {r})";
        }
        throw new TranslateError("operator " + be.BinaryExpressionType);
    }

    static readonly HashSet<string> stringFns = new(StringComparer.OrdinalIgnoreCase)
    { "SUBSTRING", "LTRIM", "RTRIM", "TRIM", "UPPER", "LOWER", "REPLACE", "QUOTENAME", "CONCAT", "STR", "FORMAT", "REPLICATE", "SPACE", "CHAR", "NCHAR", "DB_NAME", "SUSER_NAME", "SUSER_SNAME", "USER_NAME", "STUFF", "REVERSE", "CONCAT_WS", "STRING_AGG", "OBJECT_NAME", "DATENAME" };

    bool IsStringy(ScalarExpression e)
    {
        switch (e)
        {
            case StringLiteral: return true;
            case ParenthesisExpression p: return IsStringy(p.Expression);
            case CastCall c: return Tsql.IsStringType(Tsql.TypeOf(c.DataType).name);
            case ConvertCall c: return Tsql.IsStringType(Tsql.TypeOf(c.DataType).name);
            case TryCastCall c: return Tsql.IsStringType(Tsql.TypeOf(c.DataType).name);
            case LeftFunctionCall: case RightFunctionCall: return true;
            case FunctionCall f:
                var fn = f.FunctionName.Value.ToUpperInvariant();
                if (stringFns.Contains(fn)) return true;
                if (fn is "ISNULL" or "COALESCE" or "MIN" or "MAX") return f.Parameters.Any(IsStringy);
                return false;
            case CoalesceExpression ce: return ce.Expressions.Any(IsStringy);
            case NullIfExpression ni: return IsStringy(ni.FirstExpression);
            case IIfCall iif: return IsStringy(iif.ThenExpression) || IsStringy(iif.ElseExpression);
            case SearchedCaseExpression sc: return sc.WhenClauses.Any(w => IsStringy(w.ThenExpression)) || (sc.ElseExpression != null && IsStringy(sc.ElseExpression));
            case SimpleCaseExpression sc2: return sc2.WhenClauses.Any(w => IsStringy(w.ThenExpression)) || (sc2.ElseExpression != null && IsStringy(sc2.ElseExpression));
            case BinaryExpression b when b.BinaryExpressionType == BinaryExpressionType.Add: return IsStringy(b.FirstExpression) || IsStringy(b.SecondExpression);
            case VariableReference v:
                if (ParamMap != null && ParamMap.ContainsKey(v.Name.ToLowerInvariant())) return ses.FunctionParamIsString(v.Name);
                var sv = ses.GetVar(v.Name); return sv != null && (Tsql.IsStringType(sv.Type) || sv.Value is string);
            case GlobalVariableExpression g: return g.Name.Equals("@@VERSION", StringComparison.OrdinalIgnoreCase) || g.Name.Equals("@@SERVERNAME", StringComparison.OrdinalIgnoreCase);
            case ParameterlessCall pc: return pc.ParameterlessCallType != ParameterlessCallType.CurrentTimestamp;
            case ScalarSubquery sq when sq.QueryExpression is QuerySpecification q && q.SelectElements.Count == 1 && q.SelectElements[0] is SelectScalarExpression s1: return IsStringy(s1.Expression);
            case ColumnReferenceExpression: return IsColumnOf(stringCols, e);
        }
        return false;
    }

    /// <summary>True when e is a column that the map (one of the column-type maps above) marks.</summary>
    static bool IsColumnOf(Dictionary<string, bool> cols, ScalarExpression e) => e is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null &&
        cols != null && cols.TryGetValue(cr.MultiPartIdentifier.Identifiers.Last().Value, out var marked) && marked;

    bool IsDate(ScalarExpression e) => IsColumnOf(dateCols, e);

    /// <summary>
    /// A date column compared with a string parameter: T-SQL converts the string to a date in the session's DATEFORMAT,
    /// so '01.01.2024' reads like the literal (dmy); DuckDB would only cast ISO text.
    /// </summary>
    string DateComparison(BooleanComparisonExpression bc)
    {
        string Side(ScalarExpression e) => e is VariableReference v && (ParamMap == null || !ParamMap.ContainsKey(v.Name.ToLowerInvariant())) &&
            ses.GetVar(v.Name) is SqlVal sv && sv.Value is string s && Tsql.IsStringType(sv.Type) ? Tsql.Str(FixDateLiteral(s)) : E(e);
        var sb = new StringBuilder("(").Append(Side(bc.FirstExpression));
        Tokens(sb, bc, bc.FirstExpression.LastTokenIndex + 1, bc.SecondExpression.FirstTokenIndex - 1);
        return sb.Append(Side(bc.SecondExpression)).Append(')').ToString();
    }

    bool IsBool(ScalarExpression e) => IsColumnOf(boolCols, e);

    bool IsNumeric(ScalarExpression e) => e switch
    {
        IntegerLiteral or NumericLiteral or MoneyLiteral or RealLiteral => true,
        ParenthesisExpression p => IsNumeric(p.Expression),
        UnaryExpression u => IsNumeric(u.Expression),
        BinaryExpression b => b.BinaryExpressionType != BinaryExpressionType.Add || IsNumeric(b.FirstExpression) || IsNumeric(b.SecondExpression),
        CastCall c => !Tsql.IsStringType(Tsql.TypeOf(c.DataType).name),
        ConvertCall c => !Tsql.IsStringType(Tsql.TypeOf(c.DataType).name),
        FunctionCall f => f.FunctionName.Value.ToUpperInvariant() is "COUNT" or "COUNT_BIG" or "SUM" or "AVG" or "ABS" or "ROUND" or "YEAR" or "MONTH" or "DAY" or "DATEDIFF" or "LEN" or "CHARINDEX" or "FLOOR" or "CEILING",
        ColumnReferenceExpression cr when cr.MultiPartIdentifier != null => stringCols != null && stringCols.TryGetValue(cr.MultiPartIdentifier.Identifiers.Last().Value, out var str) && !str,
        VariableReference v => ses.GetVar(v.Name) is SqlVal sv && sv.Value is not string && !Tsql.IsStringType(sv.Type),
        _ => false
    };

    /// <summary>True for expressions of type decimal/float, where T-SQL's CAST to an integer truncates (DuckDB rounds).</summary>
    bool IsFractional(ScalarExpression e)
    {
        switch (e)
        {
            case NumericLiteral: case MoneyLiteral: case RealLiteral: return true;
            case ParenthesisExpression p: return IsFractional(p.Expression);
            case CastCall c: { var n = Tsql.TypeOf(c.DataType).name; return n is "decimal" or "numeric" or "float" or "real" or "money"; }
            case ConvertCall c: { var n = Tsql.TypeOf(c.DataType).name; return n is "decimal" or "numeric" or "float" or "real" or "money"; }
            case BinaryExpression b: return IsFractional(b.FirstExpression) || IsFractional(b.SecondExpression);
            case UnaryExpression u: return IsFractional(u.Expression);
            case FunctionCall f: return f.FunctionName.Value.ToUpperInvariant() is "SUM" or "ABS" or "ROUND" or "ISNULL" or "MAX" or "MIN" or "AVG" or "FLOOR" or "CEILING" && f.Parameters.Any(IsFractional);
            case VariableReference v: { var sv = ses.GetVar(v.Name); return sv != null && (sv.Type is "decimal" or "numeric" or "float" or "real" or "money" || sv.Value is decimal or double); }
            case ColumnReferenceExpression: return IsColumnOf(fracCols, e);
        }
        return false;
    }

    /// <summary>Looks up the column types of the tables a statement reads, so `+` on string columns becomes ||.</summary>
    public void LoadColumnTypes(TSqlFragment stmt)
    {
        var v = new TableCollector(); stmt.Accept(v);
        stringCols = new(StringComparer.OrdinalIgnoreCase);
        fracCols = new(StringComparer.OrdinalIgnoreCase);
        boolCols = new(StringComparer.OrdinalIgnoreCase);
        dateCols = new(StringComparer.OrdinalIgnoreCase);
        var byDb = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        foreach (var n in v.Names)
        {
            var db = srv.DbName(n.DatabaseIdentifier?.Value ?? Db); if (db == null) continue;
            if (!byDb.TryGetValue(db, out var set)) byDb[db] = set = new(StringComparer.OrdinalIgnoreCase);
            set.Add(n.BaseIdentifier.Value);
        }
        void AddCol(string cn, string dt)
        {
            bool isStr = dt.StartsWith("VARCHAR", StringComparison.OrdinalIgnoreCase);
            stringCols[cn] = stringCols.TryGetValue(cn, out var prev) ? prev || isStr : isStr;
            bool frac = dt.StartsWith("DECIMAL") || dt is "DOUBLE" or "FLOAT" or "REAL";
            fracCols[cn] = fracCols.TryGetValue(cn, out var pf) ? pf || frac : frac;
            boolCols[cn] = (!boolCols.TryGetValue(cn, out var pb) || pb) && dt == "BOOLEAN";
            dateCols[cn] = (!dateCols.TryGetValue(cn, out var pd) || pd) && (dt.StartsWith("TIMESTAMP", StringComparison.OrdinalIgnoreCase) || dt == "DATE");
        }
        foreach (var (db, names) in byDb)
            foreach (var r in srv.Rows($"SELECT column_name, data_type FROM information_schema.columns WHERE table_catalog = {Tsql.Str(db)} AND table_schema = 'dbo' AND lower(table_name) IN ({string.Join(",", names.Select(x => Tsql.Str(x.ToLowerInvariant())))})"))
                AddCol((string)r[0], (string)r[1]);
        foreach (var f in v.Functions)
        {
            try
            {
                var args = string.Join(", ", f.Parameters.Select(_ => "NULL"));
                foreach (var r in srv.Rows($"DESCRIBE SELECT * FROM {QName(f.SchemaObject)}({args})")) AddCol((string)r[0], (string)r[1]);
            }
            catch (Exception) { }
        }
    }
    sealed class TableCollector : TSqlFragmentVisitor
    {
        public List<SchemaObjectName> Names = new();
        public List<SchemaObjectFunctionTableReference> Functions = new();
        public override void Visit(NamedTableReference n) { Names.Add(n.SchemaObject); }
        public override void Visit(SchemaObjectFunctionTableReference n) { Functions.Add(n); }
    }

    string Cast(ScalarExpression x, DataTypeReference dt, bool tryCast)
    {
        var (n, p, s, hasLen) = Tsql.TypeOf(dt);
        var target = Tsql.DuckType(n, p, s);
        string kw = tryCast ? "TRY_CAST" : "CAST";
        var inner = E(x);
        if (n == "bit") return $"{kw}({inner} AS BOOLEAN)";
        if (n is "int" or "bigint" or "smallint" or "tinyint" && IsFractional(x)) return $"{kw}(trunc({inner}) AS {target})";
        if (Tsql.IsStringType(n) && IsBool(x)) inner = $"CAST({inner} AS INTEGER)";
        if (Tsql.IsStringType(n) && hasLen && p > 0) return $"left({kw}({inner} AS VARCHAR), {p})";
        return $"{kw}({inner} AS {target})";
    }

    string Convert(ScalarExpression x, DataTypeReference dt, ScalarExpression style, bool tryConv)
    {
        if (style == null) return Cast(x, dt, tryConv);
        var (n, p, _, hasLen) = Tsql.TypeOf(dt);
        if (style is not IntegerLiteral il || !int.TryParse(il.Value, out var st)) throw new TranslateError("CONVERT with a non-literal style");
        var fmt = Tsql.DateFmt(st);
        if (st == 0 || st == 100) return Cast(x, dt, tryConv);
        if (fmt == null) throw new TranslateError("CONVERT style " + st);
        if (Tsql.IsStringType(n))
        {
            var s = $"strftime(CAST({E(x)} AS TIMESTAMP), '{fmt}')";
            if (st is 121 or 21 or 126 or 127) s = $"left({s}, 23)";
            return hasLen && p > 0 ? $"left({s}, {p})" : s;
        }
        var parsed = $"{(tryConv ? "try_strptime" : "strptime")}(CAST({E(x)} AS VARCHAR), '{fmt}')";
        return $"CAST({parsed} AS {Tsql.DuckType(n)})";
    }

    static readonly Dictionary<string, string> dateParts = new(StringComparer.OrdinalIgnoreCase)
    {
        ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year", ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter",
        ["month"] = "month", ["mm"] = "month", ["m"] = "month", ["dayofyear"] = "doy", ["dy"] = "doy", ["y"] = "doy",
        ["day"] = "day", ["dd"] = "day", ["d"] = "day", ["week"] = "week", ["wk"] = "week", ["ww"] = "week",
        ["weekday"] = "dow", ["dw"] = "dow", ["hour"] = "hour", ["hh"] = "hour", ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute",
        ["second"] = "second", ["ss"] = "second", ["s"] = "second", ["millisecond"] = "millisecond", ["ms"] = "millisecond",
    };
    static string Part(ScalarExpression e)
    {
        var name = e is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers.Last().Value : e is Literal s ? s.Value : null;
        if (name == null || !dateParts.TryGetValue(name, out var p)) throw new TranslateError("date part " + name);
        return p;
    }

    string Function(FunctionCall f)
    {
        var args = f.Parameters;
        string A(int i) => E(args[i]);
        string All() => string.Join(", ", args.Select(E));
        if (f.CallTarget is MultiPartIdentifierCallTarget mt)
        {
            var ids = mt.MultiPartIdentifier.Identifiers;
            var db = ids.Count >= 2 ? ids[ids.Count - 2].Value : Db;
            var realDb = srv.DbName(db) ?? throw new SqlError(4121, $"Cannot find either column \"{db}\" or the user-defined function or aggregate \"{f.FunctionName.Value}\", or the name is ambiguous.");
            return $"{Tsql.Q(realDb)}.{Tsql.Q(ids.Last().Value)}.{Tsql.Q(f.FunctionName.Value)}({All()})";
        }
        if (f.CallTarget != null) throw new TranslateError("function call target " + f.CallTarget.GetType().Name);
        var name = f.FunctionName.Value.ToUpperInvariant();
        string over = f.OverClause != null ? " " + E(f.OverClause) : "";
        string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        switch (name)
        {
            case "ISNULL":
                if (args.Count == 2 && IsBool(args[0]) && args[1] is IntegerLiteral) return $"coalesce({A(0)}, CAST({A(1)} AS BOOLEAN))";
                return $"coalesce({All()})";
            case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": return Tsql.Lit(DateTime.Now);
            case "GETUTCDATE": case "SYSUTCDATETIME": return Tsql.Lit(DateTime.UtcNow);
            case "LEN": return $"CAST(length(rtrim(CAST({A(0)} AS VARCHAR))) AS INTEGER)";
            // This counts the bytes of the value cast to BLOB, so text gives its UTF-8 length. SQL
            // Server counts two bytes per character for nvarchar, so DATALENGTH(N'ab') gives 4
            // there.
            case "DATALENGTH": return $"CAST(octet_length(CAST({A(0)} AS BLOB)) AS INTEGER)";
            case "DATEDIFF": return $"CAST(date_diff('{Part(args[0])}', CAST({A(1)} AS TIMESTAMP), CAST({A(2)} AS TIMESTAMP)) AS INTEGER)";
            case "DATEDIFF_BIG": return $"date_diff('{Part(args[0])}', CAST({A(1)} AS TIMESTAMP), CAST({A(2)} AS TIMESTAMP))";
            case "DATEADD":
                {
                    var p = Part(args[0]);
                    var n = $"CAST({A(1)} AS INTEGER)";
                    var iv = p switch { "year" => $"to_years({n})", "quarter" => $"to_months(3 * {n})", "month" => $"to_months({n})", "week" => $"to_weeks({n})", "hour" => $"to_hours({n})", "minute" => $"to_minutes({n})", "second" => $"to_seconds({n})", "millisecond" => $"to_milliseconds({n})", _ => $"to_days({n})" };
                    return $"(CAST({A(2)} AS TIMESTAMP) + {iv})";
                }
            case "DATEPART": return $"CAST(date_part('{Part(args[0])}', CAST({A(1)} AS TIMESTAMP)){(Part(args[0]) == "dow" ? " + 1" : "")} AS INTEGER)";
            case "YEAR": case "MONTH": case "DAY": return $"CAST({name.ToLowerInvariant()}(CAST({A(0)} AS TIMESTAMP)) AS INTEGER)";
            case "EOMONTH": return $"last_day(CAST({A(0)} AS DATE))";
            case "DATEFROMPARTS": return $"make_date({All()})";
            case "DATETIMEFROMPARTS": return $"make_timestamp({A(0)}, {A(1)}, {A(2)}, {A(3)}, {A(4)}, {A(5)} + {A(6)} / 1000.0)";
            case "CHARINDEX":
                if (args.Count == 3) return $"(CASE WHEN strpos(lower(substring({A(1)}, {A(2)})), lower({A(0)})) = 0 THEN 0 ELSE CAST(strpos(lower(substring({A(1)}, {A(2)})), lower({A(0)})) + {A(2)} - 1 AS INTEGER) END)";
                return $"CAST(strpos(lower({A(1)}), lower({A(0)})) AS INTEGER)";
            case "SUBSTRING": return $"substring({A(0)}, {A(1)}, {A(2)})";
            case "REPLICATE": return $"repeat({A(0)}, {A(1)})";
            case "SPACE": return $"repeat(' ', {A(0)})";
            // Any length and decimals arguments are ignored and the number is not padded. SQL
            // Server right-justifies STR(123) into ten characters by default.
            case "STR": return $"CAST({A(0)} AS VARCHAR)";
            case "CEILING": return $"ceil({A(0)})";
            case "POWER": return $"pow({All()})";
            case "SQUARE": return $"pow({A(0)}, 2)";
            case "COUNT": return $"CAST(count({distinct}{(args.Count == 0 || args[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? "*" : A(0))}){over} AS INTEGER)";
            case "COUNT_BIG": return $"count({distinct}{(args.Count == 0 || args[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? "*" : A(0))}){over}";
            case "NEWID": return "gen_random_uuid()";
            // The optional quote-character argument is ignored and brackets are always used.
            // Longer inputs are not turned into NULL, as SQL Server does past 128 characters.
            case "QUOTENAME": return $"('[' || replace({A(0)}, ']', ']]') || ']')";
            case "DB_NAME": return args.Count == 0 ? Tsql.Str(Db) : $"(SELECT name FROM {Catalog.View(ses, "master", "sys", "databases")} AS d WHERE d.database_id = {A(0)})";
            case "DB_ID": return args.Count == 0 ? ses.Srv.DbId(Db).ToString() : $"(SELECT database_id FROM {Catalog.View(ses, "master", "sys", "databases")} AS d WHERE d.name = {A(0)})";
            case "SUSER_NAME": case "SUSER_SNAME": case "ORIGINAL_LOGIN": return Tsql.Str(ses.Login);
            case "SUSER_SID": return $"(SELECT l.sid FROM {Catalog.View(ses, "master", "sys", "sql_logins")} AS l WHERE lower(l.name) = lower({(args.Count == 0 ? Tsql.Str(ses.Login) : A(0))}))";
            case "USER_NAME": return Tsql.Str(srv.UserOf(Db, ses.Login) ?? "guest");
            case "OBJECT_ID": return ses.ObjectIdLiteral(args.Select(a => ses.Constant(a)).ToList());
            case "OBJECT_NAME": return $"(SELECT name FROM {Catalog.View(ses, Db, "sys", "objects")} AS o WHERE o.object_id = {A(0)})";
            case "FILEPROPERTY": return ses.FilePropertySql(A(0), ses.Constant(args[1])?.ToString());
            case "IS_SRVROLEMEMBER": return ses.IsSrvRoleMember(ses.Constant(args[0])?.ToString(), args.Count > 1 ? ses.Constant(args[1])?.ToString() : null);
            // The role or group argument is ignored: sysadmin logins always get 1 and all others
            // 0, unlike SQL Server, which checks membership of the named group.
            case "IS_MEMBER": return srv.IsSysadmin(ses.Login) ? "1" : "0";
            case "HAS_DBACCESS":
                {
                    var ok = srv.DatabaseNames.Where(d => srv.CanUseDb(ses.Login, d)).Select(Tsql.Str);
                    return $"(CASE WHEN {A(0)} IS NULL THEN NULL WHEN {A(0)} IN ({string.Join(", ", ok)}) THEN 1 ELSE 0 END)";
                }
            case "SERVERPROPERTY": return Session.ServerProperty(ses.Constant(args[0])?.ToString());
            // The database name argument is ignored and only the property name is passed on, so
            // every database gives the same answer.
            case "DATABASEPROPERTYEX": return Session.DatabaseProperty(ses.Constant(args[1])?.ToString());
            // IDENT_CURRENT ignores its table argument and returns the session's last identity,
            // unlike SQL Server, which returns the last identity generated for that table in any
            // session.
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": return ses.LastIdentity == null ? "CAST(NULL AS DECIMAL(38,0))" : $"CAST({ses.LastIdentity} AS DECIMAL(38,0))";
            case "ISNUMERIC": return $"(CASE WHEN TRY_CAST({A(0)} AS DOUBLE) IS NULL THEN 0 ELSE 1 END)";
            // ERROR_MESSAGE and ERROR_NUMBER are always NULL, even inside a CATCH block, where SQL
            // Server returns the caught error.
            case "ERROR_MESSAGE": return "CAST(NULL AS VARCHAR)";
            case "ERROR_NUMBER": return "CAST(NULL AS INTEGER)";
            case "ROW_NUMBER": case "RANK": case "DENSE_RANK": case "NTILE": case "LAG": case "LEAD": case "FIRST_VALUE": case "LAST_VALUE":
                return $"{name.ToLowerInvariant()}({All()}){over}";
            case "SUM": case "MIN": case "MAX": case "AVG": case "STDEV": case "VAR": case "STRING_AGG":
                return $"{(name == "STDEV" ? "stddev_samp" : name == "VAR" ? "var_samp" : name.ToLowerInvariant())}({distinct}{All()}){over}";
            case "ABS": case "FLOOR": case "ROUND": case "SQRT": case "SIGN": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM":
            case "REPLACE": case "CONCAT": case "REVERSE": case "EXP": case "LOG": case "LOG10": case "PI": case "NULLIF": case "COALESCE": case "CONCAT_WS":
                return $"{name.ToLowerInvariant()}({All()})";
            case "CHAR": case "NCHAR": return $"chr({A(0)})";
            case "ASCII": case "UNICODE": return $"CAST(ascii({A(0)}) AS INTEGER)";
            // Only date patterns are handled. The value is always cast to a timestamp, the tokens
            // yyyy, MM, dd, HH, mm and ss become strftime codes, and any culture argument is
            // ignored. SQL Server also formats numbers and uses .NET format strings fully.
            case "FORMAT":
                {
                    var fmt = ses.Constant(args[1])?.ToString() ?? throw new TranslateError("FORMAT with a non-literal format");
                    var f2 = fmt.Replace("yyyy", "%Y").Replace("MM", "%m").Replace("dd", "%d").Replace("HH", "%H").Replace("mm", "%M").Replace("ss", "%S");
                    return $"strftime(CAST({A(0)} AS TIMESTAMP), {Tsql.Str(f2)})";
                }
        }
        throw new TranslateError("function " + f.FunctionName.Value);
    }
}
