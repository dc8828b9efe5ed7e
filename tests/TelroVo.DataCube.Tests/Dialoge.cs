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

    /// <summary>The SQL Server stand-in that tests/run.sh starts.</summary>
    public static class TestServer
    {
        public static string Server => Environment.GetEnvironmentVariable("DATACUBE_TEST_SQLSERVER") ?? "127.0.0.1,14330";

        public static string User => "sa";

        public static string Password => Environment.GetEnvironmentVariable("DATACUBE_TEST_SA_PASSWORD") ?? "Test#1234";
    }
}
