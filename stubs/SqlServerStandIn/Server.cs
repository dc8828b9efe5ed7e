// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// The engine (DuckDB, one file per database attached under the database's name) and the stand-in's own
// server catalog: databases, logins, users, role members and GRANT/DENY records.
using System.Data.Common;
using System.Net;
using System.Net.Sockets;
using DuckDB.NET.Data;

namespace SqlServerStandIn;

public sealed class SqlError : Exception
{
    public int Number; public byte Class;
    public SqlError(int number, string msg, byte cls = 16) : base(msg) { Number = number; Class = cls; }
}

/// <summary>Reentrant first-come-first-served lock around the single engine connection, so a looping batch cannot starve others.</summary>
public sealed class FairLock
{
    readonly object m = new(); long next, serving; Thread owner; int depth;
    public IDisposable Hold()
    {
        lock (m)
        {
            if (owner == Thread.CurrentThread) { depth++; return new Releaser(this); }
            long ticket = next++;
            while (serving != ticket || owner != null) Monitor.Wait(m);
            owner = Thread.CurrentThread; depth = 1;
        }
        return new Releaser(this);
    }
    void Release()
    {
        lock (m)
        {
            if (--depth > 0) return;
            owner = null; serving++;
            Monitor.PulseAll(m);
        }
    }
    sealed class Releaser : IDisposable { FairLock l; public Releaser(FairLock x) { l = x; } public void Dispose() { l?.Release(); l = null; } }
}

public sealed class Server
{
    public readonly string DataDir;
    /// <summary>
    /// All sessions run their statements on this one engine connection while holding this lock, so
    /// statements from different clients never overlap. Unlike SQL Server, there is no row or table
    /// locking, blocking or deadlock between sessions, and one long statement makes every other
    /// session wait.
    /// </summary>
    public readonly FairLock Lock = new();
    public DuckDBConnection Conn;
    readonly Dictionary<string, string> dbs = new(StringComparer.OrdinalIgnoreCase); // name -> file
    public int Port;

    public Server(string dataDir) { DataDir = Path.GetFullPath(dataDir); }

    public void Init(string saPassword)
    {
        Directory.CreateDirectory(DataDir);
        Conn = new DuckDBConnection("Data Source=:memory:");
        Conn.Open();
        Exec("SET integer_division = true");
        Exec("SET default_collation = 'nocase'");
        Attach("master", true);
        Exec("CREATE TABLE IF NOT EXISTS master.main.__standin_login(name VARCHAR, password VARCHAR, sysadmin BOOLEAN, default_db VARCHAR, created TIMESTAMP)");
        // The sa login is created on the first start, and its password and sysadmin flag are
        // overwritten on every start from the given value. A SQL Server instance keeps the sa
        // password it was last given.
        if (Scalar("SELECT count(*) FROM master.main.__standin_login WHERE lower(name)='sa'") is long n && n == 0)
            Exec($"INSERT INTO master.main.__standin_login VALUES ('sa', {Tsql.Lit(saPassword)}, true, 'master', {Tsql.Lit(DateTime.Now)})");
        else
            Exec($"UPDATE master.main.__standin_login SET password = {Tsql.Lit(saPassword)}, sysadmin = true WHERE lower(name)='sa'");
        foreach (var f in Directory.GetFiles(DataDir, "*.duckdb"))
        {
            var name = Path.GetFileNameWithoutExtension(f);
            if (!name.Equals("master", StringComparison.OrdinalIgnoreCase)) Attach(name, false);
        }
    }

    string FileOf(string name) => Path.Combine(DataDir, name.Replace('/', '_').Replace('\\', '_') + ".duckdb");

    void Attach(string name, bool create)
    {
        var file = FileOf(name);
        Exec($"ATTACH {Tsql.Lit(file)} AS {Tsql.Q(name)}");
        dbs[name] = file;
        Exec($"CREATE SCHEMA IF NOT EXISTS {Tsql.Q(name)}.dbo");
        Exec($"CREATE TABLE IF NOT EXISTS {Tsql.Q(name)}.main.__standin_obj(kind VARCHAR, name VARCHAR, def VARCHAR)");
        Exec($"CREATE TABLE IF NOT EXISTS {Tsql.Q(name)}.main.__standin_user(name VARCHAR, login VARCHAR, created TIMESTAMP)");
        Exec($"CREATE TABLE IF NOT EXISTS {Tsql.Q(name)}.main.__standin_perm(principal VARCHAR, obj VARCHAR, action VARCHAR, state VARCHAR)");
        Exec($"CREATE TABLE IF NOT EXISTS {Tsql.Q(name)}.main.__standin_role(role VARCHAR, member VARCHAR)");
        Exec("CHECKPOINT " + Tsql.Q(name));
    }

    // ---- low-level engine helpers (callers hold Lock) ----
    public int Exec(string sql)
    {
        using var cmd = Conn.CreateCommand(); cmd.CommandText = sql; return cmd.ExecuteNonQuery();
    }
    public object Scalar(string sql)
    {
        using var cmd = Conn.CreateCommand(); cmd.CommandText = sql; var v = cmd.ExecuteScalar(); return v is DBNull ? null : v;
    }
    public List<object[]> Rows(string sql)
    {
        using var cmd = Conn.CreateCommand(); cmd.CommandText = sql;
        using var r = cmd.ExecuteReader();
        var list = new List<object[]>();
        while (r.Read()) { var a = new object[r.FieldCount]; for (int i = 0; i < a.Length; i++) a[i] = r.IsDBNull(i) ? null : r.GetValue(i); list.Add(a); }
        return list;
    }

    // ---- databases ----
    public string DbName(string name) => name != null && dbs.ContainsKey(name) ? dbs.Keys.First(k => k.Equals(name, StringComparison.OrdinalIgnoreCase)) : null;
    public IEnumerable<string> DatabaseNames => new[] { "master" }.Concat(dbs.Keys.Where(k => !k.Equals("master", StringComparison.OrdinalIgnoreCase)).OrderBy(k => k, StringComparer.OrdinalIgnoreCase));
    public string DbFile(string name) => dbs.TryGetValue(name, out var f) ? f : null;
    public int DbId(string name)
    {
        if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return 1;
        if (name.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) return 2;
        // Ids come from the position in the name-sorted list, from 5 on after master (1) and
        // tempdb (2), so creating a database renumbers those sorted after it. SQL Server keeps the
        // id given at creation. With Beta (5) and Gamma (6), creating Alpha gives Alpha 5, Beta 6,
        // Gamma 7.
        int i = 5; foreach (var n in DatabaseNames.Skip(1)) { if (n.Equals(name, StringComparison.OrdinalIgnoreCase)) return i; i++; }
        return 0;
    }

    public void CreateDatabase(string name)
    {
        if (DbName(name) != null || name.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
        Attach(name, true);
    }
    public void DropDatabase(string name)
    {
        var n = DbName(name);
        if (n == null || n.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlError(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.");
        Exec($"DETACH {Tsql.Q(n)}");
        var f = dbs[n]; dbs.Remove(n);
        File.Delete(f); if (File.Exists(f + ".wal")) File.Delete(f + ".wal");
    }
    public void Checkpoint(string name) { var n = DbName(name); if (n != null) Exec("CHECKPOINT " + Tsql.Q(n)); }
    public void Backup(string name, string path)
    {
        var n = DbName(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        Exec("CHECKPOINT " + Tsql.Q(n));
        try
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            // The backup is a byte copy of the checkpointed DuckDB file, not a SQL Server backup
            // set, so SQL Server cannot restore it.
            using var src = new FileStream(dbs[n], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var dst = new FileStream(path, FileMode.Create, FileAccess.Write);
            src.CopyTo(dst);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error: {e.Message}");
        }
    }
    public long FilePages(string name) { var f = DbFile(name); return f != null && File.Exists(f) ? Math.Max(1, new FileInfo(f).Length / 8192) : 0; }

    // ---- logins ----
    public (bool ok, string err, int errNo, string db) Authenticate(string user, string pw, string db)
    {
        using (Lock.Hold())
        {
            var rows = Rows($"SELECT name, password, default_db FROM master.main.__standin_login WHERE lower(name) = lower({Tsql.Lit(user)})");
            if (rows.Count == 0 || (string)rows[0][1] != pw) return (false, $"Login failed for user '{user}'.", 18456, null);
            string login = (string)rows[0][0];
            string target = string.IsNullOrEmpty(db) ? ((string)rows[0][2] ?? "master") : db;
            var n = DbName(target);
            if (n == null || !CanUseDb(login, n))
                return (false, $"Cannot open database \"{target}\" requested by the login. The login failed.", 4060, null);
            return (true, null, 0, n);
        }
    }
    public bool CanUseDb(string login, string db) =>
        db.Equals("master", StringComparison.OrdinalIgnoreCase) || IsSysadmin(login) || UserOf(db, login) != null;

    public bool LoginExists(string name) => Scalar($"SELECT count(*) FROM master.main.__standin_login WHERE lower(name)=lower({Tsql.Lit(name)})") is long n && n > 0;
    public bool IsSysadmin(string login) => Scalar($"SELECT bool_or(sysadmin) FROM master.main.__standin_login WHERE lower(name)=lower({Tsql.Lit(login)})") is bool b && b;
    public void CreateLogin(string name, string pw, string defDb)
    {
        if (LoginExists(name)) throw new SqlError(15025, $"The server principal '{name}' already exists.");
        Exec($"INSERT INTO master.main.__standin_login VALUES ({Tsql.Lit(name)}, {Tsql.Lit(pw)}, false, {Tsql.Lit(defDb ?? "master")}, {Tsql.Lit(DateTime.Now)})");
    }
    public void AlterLoginPassword(string name, string pw, string old)
    {
        var rows = Rows($"SELECT password FROM master.main.__standin_login WHERE lower(name)=lower({Tsql.Lit(name)})");
        if (rows.Count == 0) throw new SqlError(15151, $"Cannot alter the login '{name}', because it does not exist or you do not have permission.");
        if (old != null && (string)rows[0][0] != old) throw new SqlError(15151, $"Cannot alter the login '{name}', because it does not exist or you do not have permission.");
        Exec($"UPDATE master.main.__standin_login SET password = {Tsql.Lit(pw)} WHERE lower(name)=lower({Tsql.Lit(name)})");
    }
    public void DropLogin(string name)
    {
        if (!LoginExists(name)) throw new SqlError(15151, $"Cannot drop the login '{name}', because it does not exist or you do not have permission.");
        Exec($"DELETE FROM master.main.__standin_login WHERE lower(name)=lower({Tsql.Lit(name)})");
    }
    public void SetSysadmin(string name, bool on)
    {
        if (!LoginExists(name)) throw new SqlError(15151, $"Cannot alter the server role 'sysadmin', because the login '{name}' does not exist or you do not have permission.");
        Exec($"UPDATE master.main.__standin_login SET sysadmin = {(on ? "true" : "false")} WHERE lower(name)=lower({Tsql.Lit(name)})");
    }

    // ---- database users, roles, permissions ----
    public string UserOf(string db, string login)
    {
        if (IsSysadmin(login)) return "dbo";
        return Scalar($"SELECT min(name) FROM {Tsql.Q(db)}.main.__standin_user WHERE lower(login)=lower({Tsql.Lit(login)})") as string;
    }
    public void CreateUser(string db, string name, string login)
    {
        if (Scalar($"SELECT count(*) FROM {Tsql.Q(db)}.main.__standin_user WHERE lower(name)=lower({Tsql.Lit(name)})") is long n && n > 0)
            throw new SqlError(15023, $"User, group, or role '{name}' already exists in the current database.");
        if (!LoginExists(login)) throw new SqlError(15007, $"'{login}' is not a valid login or you do not have permission.");
        Exec($"INSERT INTO {Tsql.Q(db)}.main.__standin_user VALUES ({Tsql.Lit(name)}, {Tsql.Lit(login)}, {Tsql.Lit(DateTime.Now)})");
    }
    public void DropUser(string db, string name)
    {
        if (Exec($"DELETE FROM {Tsql.Q(db)}.main.__standin_user WHERE lower(name)=lower({Tsql.Lit(name)})") == 0)
            throw new SqlError(15151, $"Cannot drop the user '{name}', because it does not exist or you do not have permission.");
        Exec($"DELETE FROM {Tsql.Q(db)}.main.__standin_role WHERE lower(member)=lower({Tsql.Lit(name)})");
        Exec($"DELETE FROM {Tsql.Q(db)}.main.__standin_perm WHERE lower(principal)=lower({Tsql.Lit(name)})");
    }
    public void AddRoleMember(string db, string role, string member, bool add)
    {
        Exec($"DELETE FROM {Tsql.Q(db)}.main.__standin_role WHERE lower(role)=lower({Tsql.Lit(role)}) AND lower(member)=lower({Tsql.Lit(member)})");
        if (add) Exec($"INSERT INTO {Tsql.Q(db)}.main.__standin_role VALUES ({Tsql.Lit(role)}, {Tsql.Lit(member)})");
    }
    public void SetPermission(string db, string principal, string obj, string action, string state)
    {
        Exec($"DELETE FROM {Tsql.Q(db)}.main.__standin_perm WHERE lower(principal)=lower({Tsql.Lit(principal)}) AND lower(obj)=lower({Tsql.Lit(obj)}) AND action={Tsql.Lit(action)}");
        if (state != null) Exec($"INSERT INTO {Tsql.Q(db)}.main.__standin_perm VALUES ({Tsql.Lit(principal)}, {Tsql.Lit(obj)}, {Tsql.Lit(action)}, {Tsql.Lit(state)})");
    }
    /// <summary>True when a DENY on the object (or its schema) applies to the login's user or one of its roles.</summary>
    public bool IsDenied(string db, string login, string schema, string obj, string action)
    {
        // Only DENY rows (state 'D') are read here, and Session's checks ask only this method. So
        // a user of the database may use any object that has no DENY, whereas SQL Server requires
        // a GRANT.
        if (IsSysadmin(login)) return false;
        var user = UserOf(db, login);
        if (user == null) return false;
        var q = $@"SELECT count(*) FROM {Tsql.Q(db)}.main.__standin_perm p
                   WHERE p.state = 'D' AND p.action = {Tsql.Lit(action)}
                     AND (lower(p.principal) = lower({Tsql.Lit(user)}) OR lower(p.principal) = 'public' OR lower(p.principal) IN (SELECT lower(role) FROM {Tsql.Q(db)}.main.__standin_role WHERE lower(member)=lower({Tsql.Lit(user)})))
                     AND lower(p.obj) IN (lower({Tsql.Lit(schema + "." + obj)}), lower({Tsql.Lit("schema::" + schema)}), '')";
        return Scalar(q) is long n && n > 0;
    }

    // ---- procedures and table types stored as T-SQL text ----
    public string GetObject(string db, string kind, string name) =>
        Scalar($"SELECT min(def) FROM {Tsql.Q(db)}.main.__standin_obj WHERE kind={Tsql.Lit(kind)} AND lower(name)=lower({Tsql.Lit(name)})") as string;
    public void PutObject(string db, string kind, string name, string def)
    {
        Exec($"DELETE FROM {Tsql.Q(db)}.main.__standin_obj WHERE kind={Tsql.Lit(kind)} AND lower(name)=lower({Tsql.Lit(name)})");
        if (def != null) Exec($"INSERT INTO {Tsql.Q(db)}.main.__standin_obj VALUES ({Tsql.Lit(kind)}, {Tsql.Lit(name)}, {Tsql.Lit(def)})");
    }

    // ---- listener ----
    public void Listen(int port)
    {
        // Only the loopback address is bound, so unlike a SQL Server instance, clients on other
        // hosts cannot connect.
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Port = ((IPEndPoint)l.LocalEndpoint).Port;
        Console.WriteLine($"listening on 127.0.0.1:{Port}");
        Console.Out.Flush();
        while (true)
        {
            var c = l.AcceptTcpClient();
            c.NoDelay = true;
            var t = new Thread(() => new TdsConnection(c, this).Run()) { IsBackground = true };
            t.Start();
        }
    }
}
