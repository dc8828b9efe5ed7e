using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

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
    }
}
