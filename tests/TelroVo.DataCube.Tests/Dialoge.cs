using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using Xunit;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// Answers the program's message boxes while a test runs, so a modal box doesn't block the test,
    /// and keeps their texts. Other modal dialogs are handed to <see cref="Andere"/>.
    /// </summary>
    public sealed class Dialoge : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };

        public List<string> Meldungen { get; } = new List<string>();

        public DialogResult Antwort { get; set; } = DialogResult.OK;

        public Action<Form> Andere { get; set; }

        public Dialoge()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Meldungen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = Antwort;
                    }
                    else if (f.Modal && Andere != null)
                    {
                        Andere(f);
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Puts the program's static settings (Statics) back as they were before each test of the
    /// class, since the program's own code changes them (timeouts, licence flags, edition).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StaticsZuruecksetzenAttribute : Xunit.Sdk.BeforeAfterTestAttribute
    {
        private Dictionary<PropertyInfo, object> werte;

        public override void Before(MethodInfo methodUnderTest)
        {
            werte = typeof(Parameter.Statics).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.CanRead && p.CanWrite).ToDictionary(p => p, p => p.GetValue(null));
        }

        public override void After(MethodInfo methodUnderTest)
        {
            foreach (KeyValuePair<PropertyInfo, object> wert in werte)
            {
                wert.Key.SetValue(null, wert.Value);
            }
        }
    }

    /// <summary>The SQL Server stand-in that tests/run.sh starts.</summary>
    public static class TestServer
    {
        public static string Server => Environment.GetEnvironmentVariable("DATACUBE_TEST_SQLSERVER") ?? "127.0.0.1,14330";

        public static string User => "sa";

        public static string Password => Environment.GetEnvironmentVariable("DATACUBE_TEST_SA_PASSWORD") ?? "Test#1234";

        /// <summary>Connection string of a database on the stand-in, as sa or as the given login.</summary>
        public static string Verbindung(string datenbank, string login = null, string passwort = null)
        {
            return Sql_Helper.BuildConnectionString(Server, datenbank, login ?? User, passwort ?? Password);
        }

        /// <summary>The first value that the statement returns on the connection.</summary>
        public static object Skalar(string verbindung, string sql, params SqlParameter[] parameter)
        {
            using (SqlConnection conn = new SqlConnection(verbindung))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.Parameters.AddRange(parameter);
                return cmd.ExecuteScalar();
            }
        }

        public static object Abfrage(string datenbank, string sql, params SqlParameter[] parameter) => Skalar(Verbindung(datenbank), sql, parameter);

        public static long Anzahl(string datenbank, string sql) => Convert.ToInt64(Abfrage(datenbank, sql));

        public static void Ausfuehren(string datenbank, string sql)
        {
            using (SqlConnection conn = new SqlConnection(Verbindung(datenbank)))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The client numbers in a table, ascending.</summary>
        public static List<long> Mandanten(string datenbank, string tabelle)
        {
            List<long> liste = new List<long>();
            using (SqlConnection conn = new SqlConnection(Verbindung(datenbank)))
            using (SqlCommand cmd = new SqlCommand("SELECT DISTINCT Mandant FROM dbo." + tabelle + " ORDER BY Mandant", conn))
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        liste.Add(Convert.ToInt64(reader.GetValue(0), CultureInfo.InvariantCulture));
                    }
                }
            }

            return liste;
        }

        /// <summary>
        /// A new DataCube database as FormDboNew creates it (Sql_Helper.CreateDatabase with recovery
        /// model simple, fulltext True, autoshrink True, indexing Nein); returns its name.
        /// </summary>
        public static string NeueDataCube(string praefix)
        {
            string name = praefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (Dialoge dialoge = new Dialoge())
            {
                Assert.True(Sql_Helper.CreateDatabase(Server, name, User, Password, 2, 0, 0, 1), string.Join(" | ", dialoge.Meldungen));
                Assert.Empty(dialoge.Meldungen);
            }

            return name;
        }
    }

    /// <summary>The main window's export areas.</summary>
    public static class Bereiche
    {
        /// <summary>Every area box of the Fibu, cost accounting and payroll tabs, without DLS, firm data and Elster.</summary>
        public static CheckBox[] Alle(FormMain f)
        {
            return new[]
            {
                f.Chk_Auto_Mandant, f.Chk_Auto_Debitoren, f.Chk_Auto_Kreditoren, f.Chk_Auto_Sachkonten, f.Chk_Auto_Unterkonten,
                f.Chk_Auto_SslZkd, f.Chk_Auto_Kblatt_Debitoren, f.Chk_Auto_Kblatt_Kreditoren, f.Chk_Auto_Kblatt_Sachkonten,
                f.Chk_Auto_Salden_Debitoren, f.Chk_Auto_Salden_Kreditoren, f.Chk_Auto_Salden_Sachkonten,
                f.Chk_Auto_Op_Debitoren, f.Chk_Auto_Op_Kreditoren, f.Chk_Auto_Ausgez_Debitoren, f.Chk_Auto_Ausgez_Kreditoren,
                f.Chk_BilanzGuv, f.Chk_Auto_Kost1, f.Chk_Kost1_Bewegungen, f.Chk_Auto_Kost2, f.Chk_Kost2_Bewegungen,
                f.Chk_Lohn_Personalstamm, f.Chk_Lohn_Krankenkassen, f.Chk_Lohn_Lohnarten, f.Chk_Lohn_Lohnbewegungen,
                f.Chk_Lohn_Lohnkonten, f.Chk_Lohn_Lohnstatus
            };
        }
    }

    /// <summary>Private members of the program's forms, found on the type or its base types.</summary>
    public static class Reflektion
    {
        private const BindingFlags Alle = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Wert(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo feld = t.GetField(name, Alle | BindingFlags.DeclaredOnly);
                if (feld != null)
                {
                    return feld.GetValue(o);
                }

                PropertyInfo eigenschaft = t.GetProperty(name, Alle | BindingFlags.DeclaredOnly);
                if (eigenschaft != null)
                {
                    return eigenschaft.GetValue(o);
                }
            }

            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static T Element<T>(object o, string name) => (T)Wert(o, name);

        public static void Aufruf(object o, string name, params object[] argumente)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo methode = t.GetMethod(name, Alle | BindingFlags.DeclaredOnly);
                if (methode != null)
                {
                    methode.Invoke(o, argumente);
                    return;
                }
            }

            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>A click on the control, as its handler gets it.</summary>
        public static void Klick(object o, string handler) => Aufruf(o, handler, o, EventArgs.Empty);
    }

    /// <summary>
    /// The program's profile folder under a temporary %APPDATA% (XDG_CONFIG_HOME under mono) and
    /// HOME, so a test never touches real profiles; Dispose puts the variables back.
    /// </summary>
    public sealed class Profilordner : IDisposable
    {
        private readonly string altXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string altAppData = Environment.GetEnvironmentVariable("APPDATA");
        private readonly string altHome = Environment.GetEnvironmentVariable("HOME");

        /// <summary>The temporary folder that stands for %APPDATA% and HOME.</summary>
        public string Wurzel { get; } = Path.Combine(Path.GetTempPath(), "DataCubeProfile_" + Guid.NewGuid().ToString("N"));

        /// <summary>The folder the program keeps its profiles and master file in.</summary>
        public string Profile { get; }

        public Profilordner()
        {
            Directory.CreateDirectory(Wurzel);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Wurzel);
            Environment.SetEnvironmentVariable("APPDATA", Wurzel);
            // Listing the profiles also creates Documents\Datacube; HOME is Documents under mono.
            Environment.SetEnvironmentVariable("HOME", Wurzel);
            Profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
            Assert.StartsWith(Wurzel, Profile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", altXdg);
            Environment.SetEnvironmentVariable("APPDATA", altAppData);
            Environment.SetEnvironmentVariable("HOME", altHome);
            try { Directory.Delete(Wurzel, true); } catch (IOException) { }
        }
    }
}
