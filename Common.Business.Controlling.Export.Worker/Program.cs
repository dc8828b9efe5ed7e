using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Common.Business.Controlling.Export.Worker
{
    /// <summary>
    /// Worker process of the DataCube controlling export. It reads one work item from stdin (see
    /// Auftrag), reads the client's source rows and writes them into the load tables of the
    /// controlling tables in one SqlTransaction. Output on stdout, one line each:
    /// "STATUS [N MB] text", "PROGRESS erledigt/gesamt", "ERROR text", "CANCELED", "DONE zeilen".
    /// A line "CANCEL" on stdin, or stdin closing, cancels the work: the transaction is rolled back
    /// and nothing of it stays in the database. Exit code 0 = done, 1 = error, 2 = cancelled.
    /// </summary>
    internal static class Program
    {
        private static readonly object AusgabeSperre = new object();
        private static TextWriter _aus;

        private static int Main()
        {
            _aus = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true };
            var ein = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));

            Auftrag auftrag;
            try
            {
                auftrag = Auftrag.Lesen(ein);
            }
            catch (Exception ex)
            {
                Fehler(ex.Message);
                return 1;
            }

            if (auftrag == null)
            {
                // stdin ended before a complete work item arrived: the pool is gone or cancelled.
                Ausgabe("CANCELED");
                return 2;
            }

            var abbruch = new CancellationTokenSource();
            var leser = new Thread(() =>
            {
                try
                {
                    string zeile;
                    while ((zeile = ein.ReadLine()) != null)
                    {
                        if (zeile.Trim() == "CANCEL")
                        {
                            break;
                        }
                    }
                }
                catch (IOException)
                {
                    // A broken pipe counts as a cancel, like the end of stdin.
                }

                abbruch.Cancel();
            })
            {
                IsBackground = true,
                Name = "stdin",
            };
            leser.Start();

            var export = new ControllingExport(auftrag, abbruch.Token);
            try
            {
                long zeilen = export.Ausfuehren();
                Ausgabe("DONE " + zeilen.ToString(CultureInfo.InvariantCulture));
                return 0;
            }
            catch (OperationCanceledException)
            {
                Ausgabe("CANCELED");
                return 2;
            }
            catch (Exception ex)
            {
                // A failed command after a cancel request is reported as a cancel: SqlCommand.Cancel
                // makes the running command fail.
                if (abbruch.IsCancellationRequested)
                {
                    Ausgabe("CANCELED");
                    return 2;
                }

                Fehler(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Writes "STATUS [N MB] text"; N is the working set of this process in whole megabytes.
        /// </summary>
        internal static void Status(string text)
        {
            long mb;
            using (Process p = Process.GetCurrentProcess())
            {
                mb = p.WorkingSet64 / (1024L * 1024L);
            }

            Ausgabe("STATUS [" + mb.ToString(CultureInfo.InvariantCulture) + " MB] " + text);
        }

        internal static void Fortschritt(int erledigt, int gesamt)
        {
            Ausgabe("PROGRESS " + erledigt.ToString(CultureInfo.InvariantCulture) + "/" + gesamt.ToString(CultureInfo.InvariantCulture));
        }

        private static void Fehler(string text)
        {
            // One line per message, so the pool reads it whole.
            Ausgabe("ERROR " + (text ?? string.Empty).Replace("\r", " ").Replace("\n", " "));
        }

        private static void Ausgabe(string zeile)
        {
            lock (AusgabeSperre)
            {
                _aus.WriteLine(zeile);
            }
        }
    }
}
