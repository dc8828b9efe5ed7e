// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// EXEC of procedures (stored as T-SQL text) and system procedures, server-level statements and DDL.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed partial class Session
{
    // ---------- EXEC ----------
    void ExecStmt(ExecuteStatement ex)
    {
        var spec = ex.ExecuteSpecification;
        if (spec.ExecutableEntity is ExecutableStringList sl)
        {
            var text = string.Concat(sl.Strings.Select(s => Tsql.ToText(Eval(s))));
            var saved = vars; vars = new(StringComparer.OrdinalIgnoreCase);
            try { RunText(text); } finally { vars = saved; }
            return;
        }
        var pr = (ExecutableProcedureReference)spec.ExecutableEntity;
        string name;
        if (pr.ProcedureReference.ProcedureVariable != null) name = Tsql.ToText(Eval(pr.ProcedureReference.ProcedureVariable));
        else
        {
            var so = pr.ProcedureReference.ProcedureReference.Name;
            name = string.Join(".", so.Identifiers.Select(i => i.Value));
        }
        var args = new List<(string name, SqlVal val)>();
        foreach (var p in pr.Parameters)
        {
            object v; string type = null;
            if (p.ParameterValue is VariableReference vr && GetVar(vr.Name) is SqlVal sv) { v = sv.Value; type = sv.Type; }
            else if (p.ParameterValue is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null) v = cr.MultiPartIdentifier.Identifiers.Last().Value; // EXEC p [name]
            else if (p.ParameterValue is IdentifierLiteral il) v = il.Value;
            else if (p.ParameterValue is DefaultLiteral) continue;
            else v = Eval(p.ParameterValue);
            args.Add((p.Variable?.Name, new SqlVal(type ?? (v is string ? "nvarchar" : "sql_variant"), v)));
        }
        int status;
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var stmt = args.Count > 0 ? args[0].val.Value as string : null;
            if (stmt == null) throw new SqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            var scope = BindExecuteSqlArgs(args.Count > 1 ? args[1].val.Value as string : null, args.Skip(2));
            var saved = vars; vars = scope;
            try { RunText(stmt); } catch (ReturnSignal) { } finally { vars = saved; }
            // OUTPUT arguments ("@c = @n OUTPUT") hand the statement's value back to the caller's variable.
            foreach (var p in pr.Parameters)
                if (p.IsOutput && p.Variable != null && p.ParameterValue is VariableReference target && GetVar(target.Name) is SqlVal tv && scope.TryGetValue(p.Variable.Name, out var ov))
                    tv.Value = Coerce(ov.Value, tv.Type);
            status = 0;
        }
        else status = ExecProc(name, args);
        w.ReturnStatus(status);
        w.Done(0xFE, 0x0001, 0xE0, 0);
        if (pr.ProcedureReference != null && ex.ExecuteSpecification.Variable != null && GetVar(ex.ExecuteSpecification.Variable.Name) is SqlVal rv) rv.Value = Coerce(status, rv.Type);
    }

    ResultSet CaptureExec(ExecuteSpecification spec)
    {
        var saved = w; w = new TokenWriter();
        var capture = new List<ResultSet>();
        capturing = capture;
        try { ExecStmt(new ExecuteStatement { ExecuteSpecification = spec }); }
        finally { w = saved; capturing = null; }
        return capture.LastOrDefault() ?? new ResultSet();
    }
    List<ResultSet> capturing;

    /// <summary>Runs a system or stored procedure; returns its RETURN value.</summary>
    public int ExecProc(string name, List<(string name, SqlVal val)> args)
    {
        var parts = name.Split('.');
        var bare = parts[^1].Trim('[', ']');
        string Arg(int i) => i < args.Count ? Tsql.ToText(args[i].val.Value) : null;
        switch (bare.ToLowerInvariant())
        {
            // Only sysadmin membership is tracked in this stub. For any other server role, the
            // login's sysadmin flag is written back unchanged, so nothing is recorded. SQL Server
            // would add the login to the named role.
            case "sp_addsrvrolemember": RequireSysadmin(); Srv.SetSysadmin(Arg(0), !(Arg(1) ?? "sysadmin").Equals("sysadmin", StringComparison.OrdinalIgnoreCase) ? Srv.IsSysadmin(Arg(0)) : true); return 0;
            // Dropping a login from any role other than sysadmin does nothing here, whereas SQL
            // Server removes that membership.
            case "sp_dropsrvrolemember": RequireSysadmin(); if ((Arg(1) ?? "").Equals("sysadmin", StringComparison.OrdinalIgnoreCase)) Srv.SetSysadmin(Arg(0), false); return 0;
            case "sp_addrolemember": Srv.AddRoleMember(Db, Arg(0), Arg(1), true); return 0;
            case "sp_droprolemember": Srv.AddRoleMember(Db, Arg(0), Arg(1), false); return 0;
            case "sp_tablecollations_100": TableCollations(Arg(0)); return 0;
            case "sp_reset_connection": Reset(); return 0;
            // Extended properties are accepted and thrown away here, returning 0 with nothing
            // stored, unlike SQL Server, which keeps them for later reads through
            // sys.extended_properties.
            case "sp_addextendedproperty": case "sp_updateextendedproperty": case "sp_dropextendedproperty": return 0;
        }
        if (bare.StartsWith("sp_", StringComparison.OrdinalIgnoreCase) || bare.StartsWith("xp_", StringComparison.OrdinalIgnoreCase))
            throw new TranslateError("system procedure " + bare);
        string db = parts.Length >= 3 && parts[^3].Length > 0 ? Srv.DbName(parts[^3].Trim('[', ']')) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.") : Db;
        string schema = parts.Length >= 2 && parts[^2].Length > 0 ? parts[^2].Trim('[', ']') : "dbo";
        var def = Srv.GetObject(db, "P", schema + "." + bare) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        var script = Parse(def);
        var body = script.Batches.SelectMany(b => b.Statements).OfType<ProcedureStatementBody>().First();
        var scope = new Dictionary<string, SqlVal>(StringComparer.OrdinalIgnoreCase);
        int pos = 0;
        foreach (var p in body.Parameters)
        {
            var (t, len, _, _) = Tsql.TypeOf(p.DataType);
            SqlVal given = null;
            var named = args.FirstOrDefault(a => a.name != null && a.name.Equals(p.VariableName.Value, StringComparison.OrdinalIgnoreCase));
            if (named.val != null) given = named.val;
            else if (pos < args.Count && args[pos].name == null) given = args[pos].val;
            pos++;
            if (given == null)
            {
                if (t.StartsWith("dbo.")) { scope[p.VariableName.Value] = new SqlVal(t, new List<object[]>()); continue; }
                if (p.Value == null) throw new SqlError(201, $"Procedure or function '{bare}' expects parameter '{p.VariableName.Value}', which was not supplied.");
                scope[p.VariableName.Value] = new SqlVal(t, Coerce(Eval(p.Value), t, len));
            }
            else scope[p.VariableName.Value] = new SqlVal(t, t.StartsWith("dbo.") ? given.Value : Coerce(given.Value, t, len));
        }
        foreach (var a in args.Where(a => a.name != null))
            if (!body.Parameters.Any(p => p.VariableName.Value.Equals(a.name, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(8145, $"{a.name} is not a parameter for procedure {bare}.");
        var savedVars = vars; var savedDb = Db; var savedDone = doneToken;
        vars = scope; Db = db; doneToken = 0xFF;
        try
        {
            foreach (var st in body.StatementList.Statements) Exec(st);
            return 0;
        }
        catch (ReturnSignal r) { return r.Value; }
        finally { vars = savedVars; Db = savedDb; doneToken = savedDone; }
    }

    void RequireSysadmin()
    {
        if (!Srv.IsSysadmin(Login)) throw new SqlError(15247, "User does not have permission to perform this action.");
    }

    void TableCollations(string obj)
    {
        var name = (obj ?? "").Split('.').Last().Trim('[', ']');
        var rows = Srv.Rows($"SELECT ordinal_position, column_name, data_type FROM information_schema.columns WHERE table_catalog={Tsql.Str(Db)} AND table_schema='dbo' AND lower(table_name)=lower({Tsql.Str(name)}) ORDER BY ordinal_position");
        var rs = new ResultSet();
        rs.Cols.Add(new Column { Name = "colid", Kind = "int" });
        rs.Cols.Add(new Column { Name = "name", Kind = "nvarchar" });
        rs.Cols.Add(new Column { Name = "tds_collation", Kind = "varbinary" });
        rs.Cols.Add(new Column { Name = "collation_name", Kind = "nvarchar" });
        foreach (var r in rows)
        {
            bool str = ((string)r[2]).StartsWith("VARCHAR");
            rs.Rows.Add(new object[] { System.Convert.ToInt32(r[0]), r[1], str ? TokenWriter.Collation : null, str ? "SQL_Latin1_General_CP1_CI_AS" : null });
        }
        Emit(rs);
    }

    void Emit(ResultSet rs)
    {
        if (capturing != null) { capturing.Add(rs); return; }
        w.Result(rs); Done(rs.Rows.Count, true);
    }

    public List<(string name, string type)> TableTypeColumns(string type)
    {
        var t = type.StartsWith("dbo.") ? type.Substring(4) : type;
        var def = type.StartsWith("@table:") ? type.Substring(7) : Srv.GetObject(Db, "T", "dbo." + t) ?? Srv.DatabaseNames.Select(d => Srv.GetObject(d, "T", "dbo." + t)).FirstOrDefault(x => x != null);
        // A table type that cannot be found gives a single int column named Id in this stub,
        // unlike SQL Server, which raises an error for an unknown type.
        if (def == null) return new() { ("Id", "int") };
        return def.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => { var p = l.Split('|'); return (p[0], p[1]); }).ToList();
    }

    // ---------- functions for the translator ----------
    public string ObjectIdLiteral(List<object> args)
    {
        var name = args.Count > 0 ? args[0]?.ToString() : null;
        if (string.IsNullOrEmpty(name)) return "CAST(NULL AS INTEGER)";
        var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']')).ToArray();
        var db = parts.Length >= 3 ? Srv.DbName(parts[^3]) : Db;
        var schema = parts.Length >= 2 && parts[^2].Length > 0 ? parts[^2] : "dbo";
        var obj = parts[^1];
        if (db == null) return "CAST(NULL AS INTEGER)";
        var kind = args.Count > 1 ? args[1]?.ToString()?.Trim().ToUpperInvariant() : null;
        bool exists = Catalog.ObjectType(Srv, db, schema, obj) is string t && (kind == null || kind == t || (kind == "FN" && t is "IF" or "FN"));
        return exists ? Tsql.ObjectId(db, schema, obj).ToString() : "CAST(NULL AS INTEGER)";
    }
    public string FilePropertySql(string nameSql, string prop)
    {
        // Only SpaceUsed is answered here, and any file name other than the current database
        // reports 8 pages. SQL Server's FILEPROPERTY also answers properties such as IsLogFile and
        // IsPrimaryFile, and it measures each file.
        if (!string.Equals(prop, "SpaceUsed", StringComparison.OrdinalIgnoreCase)) return "CAST(NULL AS INTEGER)";
        var used = Srv.FilePages(Db);
        return $"(CASE WHEN {nameSql} = {Tsql.Str(Db)} THEN CAST({used} AS INTEGER) ELSE CAST(8 AS INTEGER) END)";
    }
    public string IsSrvRoleMember(string role, string login)
    {
        login ??= Login;
        if (!Srv.LoginExists(login)) return "CAST(NULL AS INTEGER)";
        if (role == null) return "CAST(NULL AS INTEGER)";
        if (role.Equals("sysadmin", StringComparison.OrdinalIgnoreCase)) return Srv.IsSysadmin(login) ? "1" : "0";
        if (role.Equals("public", StringComparison.OrdinalIgnoreCase)) return "1";
        // Any server role other than sysadmin and public is answered from the sysadmin flag in
        // this stub. SQL Server checks real membership in that role and returns NULL for a name
        // that is not a role.
        return Srv.IsSysadmin(login) ? "1" : "0";
    }
    /// <summary>
    /// Apart from processid, every property comes from a fixed table in this stub, whereas SQL
    /// Server reports the values of the running instance.
    /// </summary>
    public static string ServerProperty(string p) => (p ?? "").ToLowerInvariant() switch
    {
        "productversion" => "'15.0.2000.5'", "productlevel" => "'RTM'", "edition" => "'Developer Edition (64-bit)'", "engineedition" => "3",
        "servername" or "machinename" => "'STANDIN'", "instancename" => "CAST(NULL AS VARCHAR)", "collation" => "'SQL_Latin1_General_CP1_CI_AS'",
        "isintegratedsecurityonly" => "0", "isclustered" => "0", "isfulltextinstalled" => "0", "productmajorversion" => "'15'",
        "productupdatelevel" => "CAST(NULL AS VARCHAR)", "processid" => Environment.ProcessId.ToString(),
        _ => "CAST(NULL AS VARCHAR)"
    };
    /// <summary>
    /// No database name is taken, so every database reports the same fixed values in this stub,
    /// unlike SQL Server, where each database reports its own settings.
    /// </summary>
    public static string DatabaseProperty(string p) => (p ?? "").ToLowerInvariant() switch
    {
        "status" => "'ONLINE'", "recovery" => "'SIMPLE'", "collation" => "'SQL_Latin1_General_CP1_CI_AS'", "updateability" => "'READ_WRITE'",
        "useraccess" => "'MULTI_USER'", "isautoshrink" => "0", "version" => "904", _ => "CAST(NULL AS VARCHAR)"
    };

    // ---------- server statements ----------
    string NameOf(IdentifierOrValueExpression iv) => iv.Identifier != null ? iv.Identifier.Value : Tsql.ToText(Eval(iv.ValueExpression));

    bool ExecServer(TSqlStatement st)
    {
        switch (st)
        {
            case CreateDatabaseStatement cd: RequireSysadmin(); Srv.CreateDatabase(cd.DatabaseName.Value); Done(0, false); return true;
            case AlterDatabaseModifyNameStatement: throw new TranslateError("ALTER DATABASE ... MODIFY NAME");
            case AlterDatabaseStatement ad:
                {
                    var n = ad.UseCurrent ? Db : ad.DatabaseName?.Value;
                    if (n != null && Srv.DbName(n) == null) throw new SqlError(5011, $"User does not have permission to alter database '{n}', the database does not exist, or the database is not in a state that allows access checks.", 14);
                    // Only the database's existence and the caller's permission are checked. The
                    // ALTER DATABASE options themselves are never applied here, unlike SQL Server.
                    RequireSysadmin(); Done(0, false); return true;
                }
            case DropDatabaseStatement dd:
                RequireSysadmin();
                foreach (var d in dd.Databases)
                {
                    if (dd.IsIfExists && Srv.DbName(d.Value) == null) continue;
                    if (Srv.DbName(d.Value) is string real && real.Equals(Db, StringComparison.OrdinalIgnoreCase))
                        throw new SqlError(3702, $"Cannot drop database \"{real}\" because it is currently in use.");
                    Srv.DropDatabase(d.Value);
                }
                Done(0, false); return true;
            case BackupDatabaseStatement bd:
                {
                    RequireSysadmin();
                    var db = NameOf(bd.DatabaseName);
                    var dev = bd.Devices.FirstOrDefault() ?? throw new TranslateError("BACKUP without a device");
                    if (dev.DeviceType != DeviceType.Disk && dev.DeviceType != DeviceType.None) throw new TranslateError("BACKUP to " + dev.DeviceType);
                    var path = dev.PhysicalDevice != null ? Tsql.ToText(Eval(dev.PhysicalDevice)) : NameOf(dev.LogicalDevice);
                    Srv.Backup(db, path);
                    var pages = Srv.FilePages(db);
                    w.Message(false, 4035, 1, 0, $"Processed {pages} pages for database '{db}', file '{db}' on file 1.");
                    w.Message(false, 3014, 1, 0, $"BACKUP DATABASE successfully processed {pages} pages.");
                    Done(0, false); return true;
                }
            case DbccStatement dbcc:
                {
                    var cmd = dbcc.Command.ToString().ToUpperInvariant();
                    if (cmd is "SHRINKDATABASE" or "SHRINKFILE")
                    {
                        var target = cmd == "SHRINKDATABASE" && dbcc.Literals.Count > 0 && dbcc.Literals[0].Value is ScalarExpression se ? Tsql.ToText(Eval(se)) : Db;
                        if (Srv.DbName(target) == null) target = Db;
                        Srv.Checkpoint(target);
                        try { Srv.Exec("VACUUM"); } catch { }
                        Done(0, false); return true;
                    }
                    if (cmd is "FREEPROCCACHE" or "DROPCLEANBUFFERS" or "FREESYSTEMCACHE") { Done(0, false); return true; }
                    throw new TranslateError("DBCC " + cmd);
                }
            case CreateLoginStatement cl:
                {
                    RequireSysadmin();
                    if (cl.Source is not PasswordCreateLoginSource ps) throw new TranslateError("CREATE LOGIN other than WITH PASSWORD");
                    var pw = Tsql.ToText(Eval(ps.Password));
                    string defDb = null;
                    foreach (var o in ps.Options) if (o.OptionKind == PrincipalOptionKind.DefaultDatabase && o is IdentifierPrincipalOption io) defDb = io.Identifier.Value;
                    Srv.CreateLogin(cl.Name.Value, pw, defDb);
                    Done(0, false); return true;
                }
            case AlterLoginOptionsStatement al:
                {
                    foreach (var o in al.Options)
                    {
                        if (o is PasswordAlterPrincipalOption pw)
                        {
                            bool self = al.Name.Value.Equals(Login, StringComparison.OrdinalIgnoreCase);
                            if (!self) RequireSysadmin();
                            var oldPw = pw.OldPassword != null ? Tsql.ToText(Eval(pw.OldPassword)) : null;
                            if (self && oldPw == null && !Srv.IsSysadmin(Login)) throw new SqlError(15151, $"Cannot alter the login '{al.Name.Value}', because it does not exist or you do not have permission.");
                            Srv.AlterLoginPassword(al.Name.Value, Tsql.ToText(Eval(pw.Password)), oldPw);
                        }
                        else RequireSysadmin();
                    }
                    Done(0, false); return true;
                }
            // Enabling or disabling a login is accepted but not recorded in this stub, unlike SQL
            // Server, which changes whether the login may connect.
            case AlterLoginEnableDisableStatement: RequireSysadmin(); Done(0, false); return true;
            case DropLoginStatement dl: RequireSysadmin(); Srv.DropLogin(dl.Name.Value); Done(0, false); return true;
            case CreateUserStatement cu:
                {
                    var login = cu.UserLoginOption?.Identifier?.Value ?? cu.Name.Value;
                    Srv.CreateUser(Db, cu.Name.Value, login); Done(0, false); return true;
                }
            case DropUserStatement du:
                if (du.IsIfExists && !Srv.Rows($"SELECT 1 FROM {Tsql.Q(Db)}.main.__standin_user WHERE lower(name)=lower({Tsql.Str(du.Name.Value)})").Any()) { Done(0, false); return true; }
                Srv.DropUser(Db, du.Name.Value); Done(0, false); return true;
            // ALTER USER is accepted and ignored here, whereas SQL Server renames the user or
            // changes its default schema or login.
            case AlterUserStatement: Done(0, false); return true;
            case AlterServerRoleStatement asr:
                RequireSysadmin();
                if (asr.Action is AddMemberAlterRoleAction am && asr.Name.Value.Equals("sysadmin", StringComparison.OrdinalIgnoreCase)) Srv.SetSysadmin(am.Member.Value, true);
                if (asr.Action is DropMemberAlterRoleAction dm && asr.Name.Value.Equals("sysadmin", StringComparison.OrdinalIgnoreCase)) Srv.SetSysadmin(dm.Member.Value, false);
                Done(0, false); return true;
            case AlterRoleStatement ar:
                if (ar.Action is AddMemberAlterRoleAction a1) Srv.AddRoleMember(Db, ar.Name.Value, a1.Member.Value, true);
                else if (ar.Action is DropMemberAlterRoleAction a2) Srv.AddRoleMember(Db, ar.Name.Value, a2.Member.Value, false);
                Done(0, false); return true;
            // CREATE ROLE creates nothing in this stub, unlike SQL Server, which adds the role to
            // the database.
            case CreateRoleStatement: Done(0, false); return true;
            case GrantStatement g: Permission(g.Permissions, g.SecurityTargetObject, g.Principals, "G"); return true;
            case DenyStatement d: Permission(d.Permissions, d.SecurityTargetObject, d.Principals, "D"); return true;
            case RevokeStatement r: Permission(r.Permissions, r.SecurityTargetObject, r.Principals, null); return true;
        }
        return false;
    }

    void Permission(IList<Permission> perms, SecurityTargetObject target, IList<SecurityPrincipal> principals, string state)
    {
        string obj = "";
        if (target != null)
        {
            var ids = target.ObjectName?.MultiPartIdentifier?.Identifiers;
            if (target.ObjectKind == SecurityObjectKind.Schema) obj = "schema::" + ids?.Last().Value;
            else if (ids != null)
            {
                var schema = ids.Count >= 2 ? ids[^2].Value : "dbo";
                obj = schema + "." + ids.Last().Value;
                if (target.ObjectKind is SecurityObjectKind.NotSpecified or SecurityObjectKind.Object && Catalog.ObjectType(Srv, Db, schema, ids.Last().Value) == null)
                    throw new SqlError(15151, $"Cannot find the object '{ids.Last().Value}', because it does not exist or you do not have permission.");
            }
        }
        foreach (var pr in principals)
        {
            var who = pr.Identifier?.Value ?? pr.PrincipalType.ToString().ToLowerInvariant();
            if (pr.Identifier != null && !who.Equals("public", StringComparison.OrdinalIgnoreCase) &&
                !Srv.Rows($"SELECT 1 FROM {Tsql.Q(Db)}.main.__standin_user WHERE lower(name)=lower({Tsql.Str(who)})").Any() &&
                !Srv.Rows($"SELECT 1 FROM {Tsql.Q(Db)}.main.__standin_role WHERE lower(role)=lower({Tsql.Str(who)})").Any())
                throw new SqlError(15151, $"Cannot find the user '{who}', because it does not exist or you do not have permission.");
            foreach (var p in perms)
                Srv.SetPermission(Db, who, obj, string.Join(" ", p.Identifiers.Select(i => i.Value.ToUpperInvariant())), state);
        }
        Done(0, false);
    }

    // ---------- DDL ----------
    bool ExecDdl(TSqlStatement st)
    {
        var tr = new Translator(this);
        switch (st)
        {
            case CreateTableStatement ct:
                {
                    // Temporary tables are refused in this stub, while SQL Server creates them in
                    // tempdb.
                    if (ct.SchemaObjectName.BaseIdentifier.Value.StartsWith("#")) throw new TranslateError("temporary tables");
                    var (db, schema, name) = tr.Resolve(ct.SchemaObjectName);
                    if (Catalog.ObjectType(Srv, db, schema, name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
                    var cols = new List<string>(); var pre = new List<string>();
                    foreach (var cd in ct.Definition.ColumnDefinitions) cols.Add(ColumnDef(tr, db, schema, name, cd, pre, false));
                    foreach (var p in pre) Srv.Exec(p);
                    Srv.Exec($"CREATE TABLE {tr.QName(ct.SchemaObjectName)} ({string.Join(", ", cols)})");
                    Done(0, false); return true;
                }
            case AlterTableAddTableElementStatement at:
                {
                    var (db, schema, name) = tr.Resolve(at.SchemaObjectName);
                    var pre = new List<string>();
                    foreach (var dc in at.Definition.TableConstraints.OfType<DefaultConstraintDefinition>())
                        if (dc.Column != null)
                            Srv.Exec($"ALTER TABLE {tr.QName(at.SchemaObjectName)} ALTER COLUMN {Tsql.Q(dc.Column.Value)} SET DEFAULT ({(IsNowCall(dc.Expression) ? "current_localtimestamp()" : tr.E(dc.Expression))})");
                    foreach (var cd in at.Definition.ColumnDefinitions)
                    {
                        var def = ColumnDef(tr, db, schema, name, cd, pre, true);
                        foreach (var p in pre) Srv.Exec(p); pre.Clear();
                        Srv.Exec($"ALTER TABLE {tr.QName(at.SchemaObjectName)} ADD COLUMN {def}");
                    }
                    Done(0, false); return true;
                }
            case AlterTableDropTableElementStatement adt:
                foreach (var e in adt.AlterTableDropTableElements)
                    if (e.TableElementType == TableElementType.Column)
                        Srv.Exec($"ALTER TABLE {tr.QName(adt.SchemaObjectName)} DROP COLUMN {(e.IsIfExists ? "IF EXISTS " : "")}{Tsql.Q(e.Name.Value)}");
                Done(0, false); return true;
            case AlterTableAlterColumnStatement aac:
                // Only the data type is changed here. The NULL or NOT NULL given in ALTER COLUMN
                // is not applied, whereas SQL Server applies it as well.
                if (aac.DataType != null) Srv.Exec($"ALTER TABLE {tr.QName(aac.SchemaObjectName)} ALTER COLUMN {Tsql.Q(aac.ColumnIdentifier.Value)} TYPE {Tsql.DuckType(aac.DataType)}");
                Done(0, false); return true;
            // Index, constraint, statistics, full-text and ALTER TABLE SET statements are accepted
            // here and change nothing, while SQL Server builds or alters those objects.
            case AlterTableConstraintModificationStatement: case CreateIndexStatement: case DropIndexStatement: case AlterIndexStatement:
            case CreateStatisticsStatement: case UpdateStatisticsStatement: case AlterTableSetStatement: case CreateFullTextIndexStatement:
            case CreateFullTextCatalogStatement:
                Done(0, false); return true;
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    var (db, schema, name) = tr.Resolve(o);
                    if (Catalog.ObjectType(Srv, db, schema, name) != "U") { if (dt.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the table '{name}', because it does not exist or you do not have permission."); }
                    Srv.Exec($"DROP TABLE {tr.QName(o)}");
                    Srv.Exec($"DROP SEQUENCE IF EXISTS {Tsql.Q(db)}.{Tsql.Q(schema)}.{Tsql.Q("__identity_" + name)}");
                }
                Done(0, false); return true;
            case ViewStatementBody vb:
                {
                    tr.LoadColumnTypes(vb.SelectStatement);
                    var (db, schema, name) = tr.Resolve(vb.SchemaObjectName);
                    bool replace = st is not CreateViewStatement;
                    if (!replace && Catalog.ObjectType(Srv, db, schema, name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
                    var cols = vb.Columns.Count > 0 ? " (" + string.Join(", ", vb.Columns.Select(c => Tsql.Q(c.Value))) + ")" : "";
                    Srv.Exec($"CREATE OR REPLACE VIEW {tr.QName(vb.SchemaObjectName)}{cols} AS {tr.E(vb.SelectStatement)}");
                    Done(0, false); return true;
                }
            case DropViewStatement dv:
                foreach (var o in dv.Objects)
                {
                    var (db, schema, name) = tr.Resolve(o);
                    if (Catalog.ObjectType(Srv, db, schema, name) != "V") { if (dv.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the view '{name}', because it does not exist or you do not have permission."); }
                    Srv.Exec($"DROP VIEW {tr.QName(o)}");
                }
                Done(0, false); return true;
            case FunctionStatementBody fb: CreateFunction(fb, tr); Done(0, false); return true;
            case DropFunctionStatement df:
                foreach (var o in df.Objects)
                {
                    var (db, schema, name) = tr.Resolve(o);
                    var t = Catalog.ObjectType(Srv, db, schema, name);
                    if (t == "IF") Srv.Exec($"DROP MACRO TABLE {tr.QName(o)}");
                    else if (t == "FN") Srv.Exec($"DROP MACRO {tr.QName(o)}");
                    else if (!df.IsIfExists) throw new SqlError(3701, $"Cannot drop the function '{name}', because it does not exist or you do not have permission.");
                }
                Done(0, false); return true;
            case ProcedureStatementBody pb:
                {
                    var (db, schema, name) = tr.Resolve(pb.ProcedureReference.Name);
                    var exists = Srv.GetObject(db, "P", schema + "." + name) != null;
                    if (st is CreateProcedureStatement && exists) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
                    var text = batchText.Substring(st.StartOffset, st.FragmentLength);
                    Srv.PutObject(db, "P", schema + "." + name, text);
                    Done(0, false); return true;
                }
            case DropProcedureStatement dp:
                foreach (var o in dp.Objects)
                {
                    var (db, schema, name) = tr.Resolve(o);
                    if (Srv.GetObject(db, "P", schema + "." + name) == null) { if (dp.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the procedure '{name}', because it does not exist or you do not have permission."); }
                    Srv.PutObject(db, "P", schema + "." + name, null);
                }
                Done(0, false); return true;
            case CreateTypeTableStatement ctt:
                {
                    var (db, schema, name) = tr.Resolve(ctt.Name);
                    var def = string.Join("\n", ctt.Definition.ColumnDefinitions.Select(c => c.ColumnIdentifier.Value + "|" + Tsql.TypeOf(c.DataType).name));
                    if (Srv.GetObject(db, "T", schema + "." + name) != null) throw new SqlError(219, $"The type '{schema}.{name}' already exists, or you do not have permission to create it.");
                    Srv.PutObject(db, "T", schema + "." + name, def);
                    Done(0, false); return true;
                }
            case DropTypeStatement dty:
                {
                    var (db, schema, name) = tr.Resolve(dty.Name);
                    Srv.PutObject(db, "T", schema + "." + name, null);
                    Done(0, false); return true;
                }
            case CreateSchemaStatement cs:
                if (!cs.Name.Value.Equals("dbo", StringComparison.OrdinalIgnoreCase)) Srv.Exec($"CREATE SCHEMA IF NOT EXISTS {Tsql.Q(Db)}.{Tsql.Q(cs.Name.Value)}");
                Done(0, false); return true;
        }
        return false;
    }

    string ColumnDef(Translator tr, string db, string schema, string table, ColumnDefinition cd, List<string> pre, bool alter)
    {
        var col = Tsql.Q(cd.ColumnIdentifier.Value);
        if (cd.ComputedColumnExpression != null) return $"{col} AS ({tr.E(cd.ComputedColumnExpression)})";
        var sb = new StringBuilder(col + " " + Tsql.DuckType(cd.DataType));
        if (cd.IdentityOptions != null)
        {
            var seq = $"{Tsql.Q(db)}.{Tsql.Q(schema)}.{Tsql.Q("__identity_" + table)}";
            var seed = cd.IdentityOptions.IdentitySeed != null ? Tsql.ToText(Eval(cd.IdentityOptions.IdentitySeed)) : "1";
            var inc = cd.IdentityOptions.IdentityIncrement != null ? Tsql.ToText(Eval(cd.IdentityOptions.IdentityIncrement)) : "1";
            pre.Add($"CREATE SEQUENCE IF NOT EXISTS {seq} START {seed} INCREMENT {inc}");
            sb.Append($" DEFAULT nextval({Tsql.Str(seq)})");
        }
        else if (cd.DefaultConstraint != null)
        {
            var dexpr = cd.DefaultConstraint.Expression;
            string d = IsNowCall(dexpr) ? "current_localtimestamp()" : tr.E(dexpr);
            sb.Append($" DEFAULT ({d})");
        }
        // When a column is added through ALTER TABLE, its NOT NULL is dropped in this stub, unlike
        // SQL Server, which enforces it on the new column.
        if (!alter && cd.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable)) sb.Append(" NOT NULL");
        return sb.ToString();
    }
    static bool IsNowCall(ScalarExpression e) => e switch
    {
        ParenthesisExpression p => IsNowCall(p.Expression),
        FunctionCall f => f.FunctionName.Value.ToUpperInvariant() is "GETDATE" or "SYSDATETIME" or "CURRENT_TIMESTAMP",
        ParameterlessCall pc => pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp,
        _ => false
    };

    void CreateFunction(FunctionStatementBody fb, Translator tr)
    {
        var (db, schema, name) = tr.Resolve(fb.Name);
        if (fb is CreateFunctionStatement && Catalog.ObjectType(Srv, db, schema, name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        tr.ParamMap = new(StringComparer.OrdinalIgnoreCase);
        tr.AliasSuffix = "__" + name.ToLowerInvariant();
        funcParamTypes = new(StringComparer.OrdinalIgnoreCase);
        var pnames = new List<string>();
        foreach (var p in fb.Parameters)
        {
            var pn = "__p_" + p.VariableName.Value.TrimStart('@');
            tr.ParamMap[p.VariableName.Value.ToLowerInvariant()] = pn;
            funcParamTypes[p.VariableName.Value] = Tsql.TypeOf(p.DataType).name;
            pnames.Add(pn);
        }
        var savedDb = Db; Db = db;
        try
        {
            var q = tr.QName(fb.Name);
            switch (fb.ReturnType)
            {
                case SelectFunctionReturnType sr:
                    tr.LoadColumnTypes(sr.SelectStatement);
                    if (Catalog.ObjectType(Srv, db, schema, name) == "IF") Srv.Exec($"DROP MACRO TABLE {q}");
                    Srv.Exec($"CREATE MACRO {q}({string.Join(", ", pnames)}) AS TABLE {tr.E(sr.SelectStatement)}");
                    break;
                case ScalarFunctionReturnType sc:
                    {
                        tr.LoadColumnTypes(fb.StatementList);
                        string result = null;
                        foreach (var s in fb.StatementList.Statements.SelectMany(Flatten))
                        {
                            switch (s)
                            {
                                case DeclareVariableStatement dv:
                                    foreach (var d in dv.Declarations)
                                    { funcParamTypes[d.VariableName.Value] = Tsql.TypeOf(d.DataType).name; tr.ParamMap[d.VariableName.Value.ToLowerInvariant()] = d.Value != null ? "(" + tr.E(d.Value) + ")" : "NULL"; }
                                    break;
                                case SetVariableStatement sv when sv.AssignmentKind == AssignmentKind.Equals:
                                    tr.ParamMap[sv.Variable.Name.ToLowerInvariant()] = "(" + tr.E(sv.Expression) + ")"; break;
                                case SelectStatement ss when ss.QueryExpression is QuerySpecification qs && qs.SelectElements.All(e => e is SelectSetVariable):
                                    {
                                        var tail = (qs.FromClause != null ? " " + tr.E(qs.FromClause) : "") + (qs.WhereClause != null ? " " + tr.E(qs.WhereClause) : "") + (qs.OrderByClause != null ? " " + tr.E(qs.OrderByClause) : "");
                                        var news = qs.SelectElements.Cast<SelectSetVariable>().Select(e => (e.Variable.Name.ToLowerInvariant(), $"(SELECT {tr.E(e.Expression)}{tail} LIMIT 1)")).ToList();
                                        foreach (var (k, v) in news) tr.ParamMap[k] = v;
                                        break;
                                    }
                                case ReturnStatement rs: result = tr.E(rs.Expression); break;
                                default: throw new TranslateError("scalar function body statement " + s.GetType().Name + " (only DECLARE/SET/SELECT @v=/RETURN are supported)");
                            }
                            if (result != null) break;
                        }
                        if (result == null) throw new TranslateError("scalar function without RETURN");
                        if (Catalog.ObjectType(Srv, db, schema, name) == "FN") Srv.Exec($"DROP MACRO {q}");
                        Srv.Exec($"CREATE MACRO {q}({string.Join(", ", pnames)}) AS (CAST({result} AS {Tsql.DuckType(sc.DataType)}))");
                        break;
                    }
                // Multi-statement table-valued functions are refused in this stub, though SQL
                // Server supports them.
                default: throw new TranslateError("multi-statement table-valued functions");
            }
        }
        finally { Db = savedDb; funcParamTypes = null; }
    }
    static IEnumerable<TSqlStatement> Flatten(TSqlStatement s) => s is BeginEndBlockStatement b ? b.StatementList.Statements.SelectMany(Flatten) : new[] { s };
}
