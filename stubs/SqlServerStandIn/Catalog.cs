// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// The sys.* and INFORMATION_SCHEMA views the program reads, computed from the stand-in's catalog and the engine.
namespace SqlServerStandIn;

public static class Catalog
{
    /// <summary>U (table), V (view), IF (inline table function), FN (scalar function), P (procedure) or null.</summary>
    public static string ObjectType(Server srv, string db, string schema, string name)
    {
        var w = $"database_name = {Tsql.Str(db)} AND lower(schema_name) = lower({Tsql.Str(schema)})";
        if (srv.Scalar($"SELECT count(*) FROM duckdb_tables() WHERE {w} AND lower(table_name) = lower({Tsql.Str(name)})") is long t && t > 0) return "U";
        if (srv.Scalar($"SELECT count(*) FROM duckdb_views() WHERE {w} AND lower(view_name) = lower({Tsql.Str(name)})") is long v && v > 0) return "V";
        var f = srv.Scalar($"SELECT min(function_type) FROM duckdb_functions() WHERE {w} AND lower(function_name) = lower({Tsql.Str(name)})") as string;
        if (f == "table_macro") return "IF";
        if (f == "macro") return "FN";
        if (srv.GetObject(db, "P", schema + "." + name) != null) return "P";
        return null;
    }

    /// <summary>A VALUES subquery with typed columns ("name type" pairs).</summary>
    static string Values(string[] cols, IEnumerable<object[]> rows)
    {
        var defs = cols.Select(c => { var i = c.IndexOf(' '); return (name: c.Substring(0, i), type: c.Substring(i + 1)); }).ToArray();
        var list = rows.ToList();
        if (list.Count == 0)
            return "(SELECT " + string.Join(", ", defs.Select(d => $"CAST(NULL AS {d.type}) AS {Tsql.Q(d.name)}")) + " WHERE false)";
        var vals = string.Join(", ", list.Select(r => "(" + string.Join(", ", r.Select(Tsql.Lit)) + ")"));
        return "(SELECT " + string.Join(", ", defs.Select((d, i) => $"CAST(col{i} AS {d.type}) AS {Tsql.Q(d.name)}")) + $" FROM (VALUES {vals}) AS __c({string.Join(", ", defs.Select((_, i) => "col" + i))}))";
    }

    static readonly string[] objCols = { "name VARCHAR", "object_id INTEGER", "principal_id INTEGER", "schema_id INTEGER", "parent_object_id INTEGER", "type VARCHAR", "type_desc VARCHAR", "create_date TIMESTAMP", "modify_date TIMESTAMP", "is_ms_shipped BOOLEAN" };

    static List<object[]> Objects(Server srv, string db, string onlyType)
    {
        var rows = new List<object[]>();
        // Every object gets the database file's last write time as both create_date and
        // modify_date, unlike SQL Server, where each object keeps its own creation and
        // modification times.
        var created = File.Exists(srv.DbFile(db) ?? "") ? File.GetLastWriteTime(srv.DbFile(db)) : DateTime.Now;
        void Add(string schema, string name, string type, string desc)
        {
            if (onlyType != null && onlyType != type) return;
            rows.Add(new object[] { name, Tsql.ObjectId(db, schema, name), null, schema.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? 1 : 5, 0, type, desc, created, created, false });
        }
        foreach (var r in srv.Rows($"SELECT schema_name, table_name FROM duckdb_tables() WHERE database_name = {Tsql.Str(db)} AND schema_name <> 'main'")) Add((string)r[0], (string)r[1], "U", "USER_TABLE");
        foreach (var r in srv.Rows($"SELECT schema_name, view_name FROM duckdb_views() WHERE database_name = {Tsql.Str(db)} AND schema_name <> 'main' AND NOT internal")) Add((string)r[0], (string)r[1], "V", "VIEW");
        foreach (var r in srv.Rows($"SELECT DISTINCT schema_name, function_name, function_type FROM duckdb_functions() WHERE database_name = {Tsql.Str(db)} AND schema_name <> 'main' AND function_type IN ('macro','table_macro')"))
            Add((string)r[0], (string)r[1], (string)r[2] == "macro" ? "FN" : "IF", (string)r[2] == "macro" ? "SQL_SCALAR_FUNCTION" : "SQL_INLINE_TABLE_VALUED_FUNCTION");
        foreach (var r in srv.Rows($"SELECT name FROM {Tsql.Q(db)}.main.__standin_obj WHERE kind = 'P'"))
        { var n = ((string)r[0]).Split('.'); Add(n[0], n[1], "P", "SQL_STORED_PROCEDURE"); }
        return rows;
    }

    public static string View(Session ses, string db, string schema, string name)
    {
        var srv = ses.Srv;
        if (schema == "information_schema")
        {
            var w = $"table_catalog = {Tsql.Str(db)} AND table_schema <> 'main'";
            return name switch
            {
                "tables" => $"(SELECT table_catalog AS \"TABLE_CATALOG\", table_schema AS \"TABLE_SCHEMA\", table_name AS \"TABLE_NAME\", CASE WHEN table_type = 'VIEW' THEN 'VIEW' ELSE 'BASE TABLE' END AS \"TABLE_TYPE\" FROM information_schema.tables WHERE {w})",
                "views" => $"(SELECT table_catalog AS \"TABLE_CATALOG\", table_schema AS \"TABLE_SCHEMA\", table_name AS \"TABLE_NAME\" FROM information_schema.tables WHERE {w} AND table_type = 'VIEW')",
                "columns" => $"(SELECT table_catalog AS \"TABLE_CATALOG\", table_schema AS \"TABLE_SCHEMA\", table_name AS \"TABLE_NAME\", column_name AS \"COLUMN_NAME\", CAST(ordinal_position AS INTEGER) AS \"ORDINAL_POSITION\", column_default AS \"COLUMN_DEFAULT\", is_nullable AS \"IS_NULLABLE\", " +
                             "lower(CASE WHEN data_type LIKE 'DECIMAL%' THEN 'decimal' WHEN data_type = 'INTEGER' THEN 'int' WHEN data_type = 'BOOLEAN' THEN 'bit' WHEN data_type = 'TIMESTAMP' THEN 'datetime' WHEN data_type = 'VARCHAR' THEN 'nvarchar' WHEN data_type = 'UUID' THEN 'uniqueidentifier' WHEN data_type = 'DOUBLE' THEN 'float' WHEN data_type = 'UTINYINT' THEN 'tinyint' ELSE data_type END) AS \"DATA_TYPE\", " +
                             "CAST(CASE WHEN data_type = 'VARCHAR' THEN -1 END AS INTEGER) AS \"CHARACTER_MAXIMUM_LENGTH\", CAST(numeric_precision AS UTINYINT) AS \"NUMERIC_PRECISION\", CAST(numeric_scale AS INTEGER) AS \"NUMERIC_SCALE\" " +
                             $"FROM information_schema.columns WHERE {w})",
                "routines" => Values(new[] { "ROUTINE_CATALOG VARCHAR", "ROUTINE_SCHEMA VARCHAR", "ROUTINE_NAME VARCHAR", "ROUTINE_TYPE VARCHAR" },
                    Objects(srv, db, null).Where(o => (string)o[5] is "P" or "FN" or "IF").Select(o => new object[] { db, (int)o[3] == 1 ? "dbo" : "other", o[0], (string)o[5] == "P" ? "PROCEDURE" : "FUNCTION" })),
                _ => throw new TranslateError("INFORMATION_SCHEMA." + name)
            };
        }
        var now = DateTime.Now;
        var logins = srv.Rows("SELECT name, sysadmin, default_db, created FROM master.main.__standin_login ORDER BY created, name");
        int LoginId(int i, string n) => n.Equals("sa", StringComparison.OrdinalIgnoreCase) ? 1 : 256 + i;
        var users = srv.Rows($"SELECT name, login, created FROM {Tsql.Q(db)}.main.__standin_user ORDER BY created, name");
        var roles = srv.Rows($"SELECT role, member FROM {Tsql.Q(db)}.main.__standin_role");
        var fixedRoles = new (string name, int id)[] { ("public", 0), ("db_owner", 16384), ("db_accessadmin", 16385), ("db_securityadmin", 16386), ("db_ddladmin", 16387), ("db_backupoperator", 16389), ("db_datareader", 16390), ("db_datawriter", 16391), ("db_denydatareader", 16392), ("db_denydatawriter", 16393) };
        int RoleId(string r) => fixedRoles.FirstOrDefault(f => f.name.Equals(r, StringComparison.OrdinalIgnoreCase)).id;
        int UserId(string u) { int i = users.FindIndex(x => ((string)x[0]).Equals(u, StringComparison.OrdinalIgnoreCase)); return i < 0 ? 0 : 5 + i; }
        switch (name)
        {
            case "databases":
                return Values(new[] { "name VARCHAR", "database_id INTEGER", "source_database_id INTEGER", "owner_sid BLOB", "create_date TIMESTAMP", "compatibility_level UTINYINT", "collation_name VARCHAR", "user_access INTEGER", "user_access_desc VARCHAR", "is_read_only BOOLEAN", "is_auto_shrink_on BOOLEAN", "state UTINYINT", "state_desc VARCHAR", "recovery_model INTEGER", "recovery_model_desc VARCHAR", "is_fulltext_enabled BOOLEAN" },
                    srv.DatabaseNames.Select(n => new object[] { n, srv.DbId(n), null, new byte[] { 1 }, File.Exists(srv.DbFile(n) ?? "") ? File.GetCreationTime(srv.DbFile(n)) : now, 150, "SQL_Latin1_General_CP1_CI_AS", 0, "MULTI_USER", false, false, 0, "ONLINE", 3, "SIMPLE", false }));
            case "database_files":
                {
                    var pages = (int)srv.FilePages(db);
                    return Values(new[] { "file_id INTEGER", "file_guid UUID", "type UTINYINT", "type_desc VARCHAR", "data_space_id INTEGER", "name VARCHAR", "physical_name VARCHAR", "state UTINYINT", "state_desc VARCHAR", "size INTEGER", "max_size INTEGER", "growth INTEGER", "is_percent_growth BOOLEAN" },
                        new[] { new object[] { 1, Guid.Empty, 0, "ROWS", 1, db, srv.DbFile(db), 0, "ONLINE", pages, -1, 8192, false },
                                new object[] { 2, Guid.Empty, 1, "LOG", 0, db + "_log", srv.DbFile(db) + ".wal", 0, "ONLINE", 8, 268435456, 10, true } });
                }
            case "sysindexes": case "indexes": case "partitions":
                {
                    var tables = srv.Rows($"SELECT table_name FROM duckdb_tables() WHERE database_name = {Tsql.Str(db)} AND schema_name = 'dbo'");
                    // Only dbo tables are listed, each as a single unnamed heap (index_id 0). SQL
                    // Server's sys.indexes also lists clustered and nonclustered indexes and
                    // tables in every schema.
                    var rows = tables.Select(t => new object[] { Tsql.ObjectId(db, "dbo", (string)t[0]), 0, System.Convert.ToInt32(srv.Scalar($"SELECT count(*) FROM {Tsql.Q(db)}.dbo.{Tsql.Q((string)t[0])}")), null });
                    if (name == "sysindexes") return Values(new[] { "id INTEGER", "indid SMALLINT", "rows INTEGER", "name VARCHAR" }, rows);
                    if (name == "indexes") return Values(new[] { "object_id INTEGER", "index_id INTEGER", "type UTINYINT", "name VARCHAR" }, rows.Select(r => new object[] { r[0], 0, 0, null }));
                    return Values(new[] { "object_id INTEGER", "index_id INTEGER", "rows BIGINT", "partition_number INTEGER" }, rows.Select(r => new object[] { r[0], 0, (long)(int)r[2], 1 }));
                }
            case "sql_logins":
                return Values(new[] { "name VARCHAR", "principal_id INTEGER", "sid BLOB", "type VARCHAR", "type_desc VARCHAR", "is_disabled BOOLEAN", "create_date TIMESTAMP", "modify_date TIMESTAMP", "default_database_name VARCHAR", "default_language_name VARCHAR", "is_policy_checked BOOLEAN", "is_expiration_checked BOOLEAN" },
                    logins.Select((l, i) => new object[] { l[0], LoginId(i, (string)l[0]), new byte[] { (byte)i }, "S", "SQL_LOGIN", false, l[3], l[3], l[2], "us_english", false, false }));
            case "server_principals":
                {
                    var rows = logins.Select((l, i) => new object[] { l[0], LoginId(i, (string)l[0]), "S", "SQL_LOGIN", false, l[3], l[3], l[2], false }).ToList();
                    // Only the public and sysadmin server roles appear, unlike SQL Server, which
                    // also lists its other fixed server roles.
                    rows.Add(new object[] { "public", 2, "R", "SERVER_ROLE", false, now, now, null, false });
                    rows.Add(new object[] { "sysadmin", 3, "R", "SERVER_ROLE", false, now, now, null, true });
                    return Values(new[] { "name VARCHAR", "principal_id INTEGER", "type VARCHAR", "type_desc VARCHAR", "is_disabled BOOLEAN", "create_date TIMESTAMP", "modify_date TIMESTAMP", "default_database_name VARCHAR", "is_fixed_role BOOLEAN" }, rows);
                }
            case "server_role_members":
                return Values(new[] { "role_principal_id INTEGER", "member_principal_id INTEGER" },
                    logins.Select((l, i) => (l, i)).Where(x => x.l[1] is bool b && b).Select(x => new object[] { 3, LoginId(x.i, (string)x.l[0]) }));
            case "database_principals":
                {
                    var rows = new List<object[]>
                    {
                        new object[] { "dbo", 1, "S", "SQL_USER", "dbo", false, 1, "INSTANCE", now, null },
                        new object[] { "guest", 2, "S", "SQL_USER", "guest", false, 0, "NONE", now, null },
                        new object[] { "INFORMATION_SCHEMA", 3, "S", "SQL_USER", null, false, 0, "NONE", now, null },
                        new object[] { "sys", 4, "S", "SQL_USER", null, false, 0, "NONE", now, null },
                    };
                    // A user's sid is its login's, as in sys.sql_logins.
                    int LoginIndex(object login) => logins.FindIndex(l => ((string)l[0]).Equals(login as string, StringComparison.OrdinalIgnoreCase));
                    rows.AddRange(users.Select(u => new object[] { u[0], UserId((string)u[0]), "S", "SQL_USER", "dbo", false, 1, "INSTANCE", u[2], LoginIndex(u[1]) < 0 ? null : new byte[] { (byte)LoginIndex(u[1]) } }));
                    rows.AddRange(fixedRoles.Select(r => new object[] { r.name, r.id, "R", "DATABASE_ROLE", null, r.id != 0, 0, "NONE", now, null }));
                    return Values(new[] { "name VARCHAR", "principal_id INTEGER", "type VARCHAR", "type_desc VARCHAR", "default_schema_name VARCHAR", "is_fixed_role BOOLEAN", "authentication_type INTEGER", "authentication_type_desc VARCHAR", "create_date TIMESTAMP", "sid BLOB" }, rows);
                }
            case "database_role_members":
                return Values(new[] { "role_principal_id INTEGER", "member_principal_id INTEGER" },
                    roles.Select(r => new object[] { RoleId((string)r[0]), UserId((string)r[1]) }));
            case "sysusers":
                {
                    var rows = new List<object[]>
                    {
                        new object[] { 1, "dbo", 1, 1, 0, 0, 0, 1, 0, 0 },
                        new object[] { 2, "guest", 0, 1, 0, 0, 0, 1, 0, 0 },
                        new object[] { 3, "INFORMATION_SCHEMA", 0, 1, 0, 0, 0, 1, 0, 0 },
                        new object[] { 4, "sys", 0, 1, 0, 0, 0, 1, 0, 0 },
                    };
                    rows.AddRange(users.Select(u => new object[] { UserId((string)u[0]), u[0], 1, 1, 0, 0, 0, 1, 0, 0 }));
                    rows.AddRange(fixedRoles.Select(r => new object[] { r.id, r.name, 0, 0, 0, 0, 0, 0, 1, 0 }));
                    return Values(new[] { "uid SMALLINT", "name VARCHAR", "hasdbaccess INTEGER", "islogin INTEGER", "isntname INTEGER", "isntgroup INTEGER", "isntuser INTEGER", "issqluser INTEGER", "issqlrole INTEGER", "isapprole INTEGER" }, rows);
                }
            case "objects": case "all_objects": return Values(objCols, Objects(srv, db, null));
            case "tables": return Values(objCols, Objects(srv, db, "U"));
            case "views": return Values(objCols, Objects(srv, db, "V"));
            case "procedures": return Values(objCols, Objects(srv, db, "P"));
            case "schemas":
                // Only dbo, sys and INFORMATION_SCHEMA are listed. SQL Server also lists guest,
                // the fixed-role schemas and user schemas, and the objects views here give
                // schema_id 5 to any non-dbo schema.
                return Values(new[] { "name VARCHAR", "schema_id INTEGER", "principal_id INTEGER" }, new[] { new object[] { "dbo", 1, 1 }, new object[] { "sys", 4, 4 }, new object[] { "INFORMATION_SCHEMA", 3, 3 } });
            case "columns":
                {
                    var rows = srv.Rows($"SELECT table_name, column_name, ordinal_position, data_type FROM information_schema.columns WHERE table_catalog = {Tsql.Str(db)} AND table_schema = 'dbo'");
                    // is_nullable is always true and only dbo tables are covered, unlike SQL
                    // Server, which reports each column's declared nullability.
                    return Values(new[] { "object_id INTEGER", "name VARCHAR", "column_id INTEGER", "is_nullable BOOLEAN" }, rows.Select(r => new object[] { Tsql.ObjectId(db, "dbo", (string)r[0]), r[1], System.Convert.ToInt32(r[2]), true }));
                }
            case "types": case "table_types":
                {
                    var rows = srv.Rows($"SELECT name FROM {Tsql.Q(db)}.main.__standin_obj WHERE kind = 'T'");
                    // Only user-defined table types are listed, unlike SQL Server's sys.types,
                    // which also lists the system types and non-table user types.
                    return Values(new[] { "name VARCHAR", "schema_id INTEGER", "is_table_type BOOLEAN", "is_user_defined BOOLEAN" }, rows.Select(r => new object[] { ((string)r[0]).Split('.')[1], 1, true, true }));
                }
        }
        throw new TranslateError($"catalog view sys.{name}");
    }
}
