using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Common.Business.Controlling.Export.Worker
{
    /// <summary>
    /// One fiscal year of the work item: source id, start, end and whether it is a plan year.
    /// </summary>
    internal sealed class AuftragWirtschaftsjahr
    {
        public int Id { get; set; }
        public DateTime Anfang { get; set; }
        public DateTime Ende { get; set; }
        public bool Planjahr { get; set; }
        public int Jahr => Ende.Year;
    }

    /// <summary>
    /// The work item the pool hands a worker on stdin: one "Schluessel=Wert" line each, ended by an
    /// empty line. Wirtschaftsjahr repeats, one line per year ("id;yyyy-MM-dd;yyyy-MM-dd;0|1"); the list
    /// values (KostArten, Ips, Alternativplaene) are comma-separated numbers. Connection strings
    /// come this way rather than as arguments, so they do not show in the process list.
    /// </summary>
    internal sealed class Auftrag
    {
        public string DataCube { get; private set; }
        public string Quelle { get; private set; }
        public string LaufId { get; private set; }
        public string OrgIdName { get; private set; }
        public int Mandant { get; private set; }
        public string MandantId => OrgIdName + "_" + Mandant.ToString(CultureInfo.InvariantCulture);
        public string Variante { get; private set; }
        public List<int> KostArten { get; private set; } = new List<int>();
        public List<int> Ips { get; private set; } = new List<int>();
        public List<int> Alternativplaene { get; private set; } = new List<int>();
        public List<AuftragWirtschaftsjahr> Wirtschaftsjahre { get; private set; } = new List<AuftragWirtschaftsjahr>();
        public DateTime Exportdatum { get; private set; }

        /// <summary>True for the one work item of a client that also writes its alternative plans.</summary>
        public bool Stammdaten { get; private set; }

        /// <summary>Command timeout in seconds; 0 = no limit.</summary>
        public int Timeout { get; private set; }

        /// <summary>
        /// Reads the work item up to the first empty line. Returns null when stdin ends first.
        /// Throws on a line it cannot read, naming the key.
        /// </summary>
        public static Auftrag Lesen(TextReader ein)
        {
            var auftrag = new Auftrag();
            string zeile;
            while ((zeile = ein.ReadLine()) != null)
            {
                if (zeile.Length == 0)
                {
                    auftrag.Pruefen();
                    return auftrag;
                }

                int pos = zeile.IndexOf('=');
                if (pos <= 0)
                {
                    throw new FormatException("Auftragszeile ohne Schlüssel: " + zeile);
                }

                string schluessel = zeile.Substring(0, pos);
                string wert = zeile.Substring(pos + 1);
                try
                {
                    auftrag.Setzen(schluessel, wert);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    throw new FormatException("Auftragswert " + schluessel + " ist ungültig: " + wert, ex);
                }
            }

            return null;
        }

        private void Setzen(string schluessel, string wert)
        {
            switch (schluessel)
            {
                case "DataCube":
                    DataCube = wert;
                    break;
                case "Quelle":
                    Quelle = wert;
                    break;
                case "LaufId":
                    LaufId = wert;
                    break;
                case "OrgIdName":
                    OrgIdName = wert;
                    break;
                case "Mandant":
                    Mandant = int.Parse(wert, CultureInfo.InvariantCulture);
                    break;
                case "Variante":
                    Variante = wert;
                    break;
                case "KostArten":
                    KostArten = Zahlen(wert);
                    break;
                case "Ips":
                    Ips = Zahlen(wert);
                    break;
                case "Alternativplaene":
                    Alternativplaene = Zahlen(wert);
                    break;
                case "Wirtschaftsjahr":
                    string[] teile = wert.Split(';');
                    if (teile.Length != 4)
                    {
                        throw new FormatException();
                    }

                    Wirtschaftsjahre.Add(new AuftragWirtschaftsjahr
                    {
                        Id = int.Parse(teile[0], CultureInfo.InvariantCulture),
                        Anfang = DateTime.ParseExact(teile[1], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        Ende = DateTime.ParseExact(teile[2], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        Planjahr = teile[3] == "1",
                    });
                    break;
                case "Exportdatum":
                    Exportdatum = DateTime.ParseExact(wert, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    break;
                case "Stammdaten":
                    Stammdaten = wert == "1";
                    break;
                case "Timeout":
                    Timeout = int.Parse(wert, CultureInfo.InvariantCulture);
                    break;
                default:
                    throw new InvalidDataException("Unbekannter Auftragsschlüssel: " + schluessel);
            }
        }

        private static List<int> Zahlen(string wert)
        {
            return wert.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => int.Parse(s.Trim(), CultureInfo.InvariantCulture))
                .ToList();
        }

        private void Pruefen()
        {
            if (string.IsNullOrEmpty(DataCube) || string.IsNullOrEmpty(Quelle) || string.IsNullOrEmpty(LaufId)
                || OrgIdName == null || Wirtschaftsjahre.Count == 0 || KostArten.Count == 0)
            {
                throw new FormatException("Der Auftrag ist unvollständig (DataCube, Quelle, LaufId, OrgIdName, Mandant, KostArten, Wirtschaftsjahr).");
            }
        }
    }
}
