// Stand-in for Microsoft SQL Server, used only to run and test TelroVo DataCube on Linux; not part of the program.
// Command line: --port N (1433), --data DIR (./standin-data), --sa-password PW, --load DB=FILE.sql (repeatable).
// Environment fallbacks: STANDIN_PORT, STANDIN_DATA, STANDIN_SA_PASSWORD, STANDIN_LOAD (DB=FILE;DB2=FILE2).
using System.Globalization;

namespace SqlServerStandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        int port = int.TryParse(Environment.GetEnvironmentVariable("STANDIN_PORT"), out var ep) ? ep : 1433;
        string data = Environment.GetEnvironmentVariable("STANDIN_DATA") ?? "./standin-data";
        string saPw = Environment.GetEnvironmentVariable("STANDIN_SA_PASSWORD");
        var loads = new List<string>();
        if (Environment.GetEnvironmentVariable("STANDIN_LOAD") is string le) loads.AddRange(le.Split(';', StringSplitOptions.RemoveEmptyEntries));
        for (int i = 0; i < args.Length; i++)
        {
            string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value for " + args[i]);
            switch (args[i])
            {
                case "--port": port = int.Parse(Next()); break;
                case "--data": data = Next(); break;
                case "--sa-password": saPw = Next(); break;
                case "--load": loads.Add(Next()); break;
                default: Console.Error.WriteLine($"unknown argument {args[i]}\nusage: SqlServerStandIn [--port N] [--data DIR] [--sa-password PW] [--load DB=FILE.sql]..."); return 2;
            }
        }
        if (string.IsNullOrEmpty(saPw)) { Console.Error.WriteLine("--sa-password (or STANDIN_SA_PASSWORD) is required"); return 2; }
        var srv = new Server(data);
        srv.Init(saPw);
        int failures = 0;
        foreach (var l in loads)
        {
            var eq = l.IndexOf('=');
            if (eq <= 0) { Console.Error.WriteLine("--load expects DB=FILE.sql: " + l); return 2; }
            var db = l.Substring(0, eq); var file = l.Substring(eq + 1);
            using (srv.Lock.Hold()) if (srv.DbName(db) == null) srv.CreateDatabase(db);
            var ses = new Session(srv, "sa", srv.DbName(db), "load");
            var errBefore = Console.Error;
            var counter = new CountingWriter(errBefore);
            Console.SetError(counter);
            try { ses.RunScript(File.ReadAllText(file)); }
            finally { Console.SetError(errBefore); }
            failures += counter.Errors;
            Console.Error.WriteLine($"loaded {file} into {db}: {counter.Errors} statement error(s)");
        }
        srv.Listen(port);
        return 0;
    }

    sealed class CountingWriter : TextWriter
    {
        readonly TextWriter inner; public int Errors;
        public CountingWriter(TextWriter i) { inner = i; }
        public override System.Text.Encoding Encoding => inner.Encoding;
        public override void Write(char value) => inner.Write(value);
        public override void WriteLine(string value) { if (value != null && value.StartsWith("[spid")) Errors++; inner.WriteLine(value); }
    }
}
