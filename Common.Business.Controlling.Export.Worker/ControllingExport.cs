using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using TelroVo.DataCube.WkSoftware;

namespace Common.Business.Controlling.Export.Worker
{
    /// <summary>
    /// The export of one work item: reads the client's source rows year by year and writes them
    /// into the load tables (ControllingSchemaDefinition, name + "_Laden", marked with the LaufId) in
    /// one transaction. Any error or cancel rolls the transaction back, so the work item leaves
    /// nothing behind.
    /// </summary>
    internal sealed class ControllingExport
    {
        private static readonly IDictionary<int, string> IpsBezeichnungen = new Dictionary<int, string>
        {
            { 1, "IST" },
            { 2, "PLAN" },
            { 3, "Planfortschreibung" },
            { 34, "Negative Prognose" },
            { 35, "Positive Prognose" },
        };

        private readonly Auftrag _auftrag;
        private readonly CancellationToken _abbruch;

        public ControllingExport(Auftrag auftrag, CancellationToken abbruch)
        {
            _auftrag = auftrag;
            _abbruch = abbruch;
        }

        private string Variante => string.IsNullOrEmpty(_auftrag.Variante) ? "TAX" : _auftrag.Variante;

        /// <summary>
        /// Runs the work item and returns the number of rows written. Throws
        /// OperationCanceledException on a cancel; the transaction is then rolled back.
        /// </summary>
        public long Ausfuehren()
        {
            string mandantText = "Mandant " + _auftrag.Mandant.ToString(CultureInfo.InvariantCulture);
            Program.Status(mandantText + ": Verbindung wird geöffnet");

            using (var quelle = new SqlConnection(_auftrag.Quelle))
            using (var dataCube = new SqlConnection(_auftrag.DataCube))
            {
                quelle.Open();
                dataCube.Open();
                _abbruch.ThrowIfCancellationRequested();

                using (SqlTransaction transaktion = dataCube.BeginTransaction())
                {
                    try
                    {
                        long zeilen = Schreiben(quelle, dataCube, transaktion, mandantText);
                        _abbruch.ThrowIfCancellationRequested();
                        Program.Status(mandantText + ": " + zeilen.ToString("#,##0", CultureInfo.CurrentCulture) + " Zeilen werden festgeschrieben");
                        transaktion.Commit();
                        return zeilen;
                    }
                    catch
                    {
                        try
                        {
                            transaktion.Rollback();
                        }
                        catch (Exception)
                        {
                            // The connection may already be broken; the server then rolls back
                            // itself.
                        }

                        throw;
                    }
                }
            }
        }

        private long Schreiben(SqlConnection quelle, SqlConnection dataCube, SqlTransaction transaktion, string mandantText)
        {
            long zeilen = 0;
            int gesamt = _auftrag.Wirtschaftsjahre.Count + (_auftrag.Stammdaten ? 1 : 0);
            int erledigt = 0;
            Program.Fortschritt(erledigt, gesamt);

            bool istNoetig = _auftrag.Ips.Contains(1) || _auftrag.Ips.Contains(3);
            List<int> planIps = _auftrag.Ips.Where(i => i != 1).ToList();

            if (_auftrag.Stammdaten)
            {
                Program.Status(mandantText + ": Alternativpläne");
                var schreiber = new LadeSchreiber(dataCube, transaktion, ControllingSchemaDefinition.TabelleAlternativplaene,
                    _auftrag.LaufId, _auftrag.Timeout);
                // The original plan (0) has no entry; the source is asked only when the work item
                // names alternative plans.
                if (planIps.Count > 0 && _auftrag.Alternativplaene.Any(ap => ap > 0))
                {
                    foreach (Tuple<int, string> ap in LeseAlternativplaene(quelle))
                    {
                        if (_auftrag.Alternativplaene.Contains(ap.Item1))
                        {
                            schreiber.Zeile(Schluessel(ap.Item1, ap.Item2));
                        }
                    }
                }

                zeilen += schreiber.Abschliessen();
                Program.Fortschritt(++erledigt, gesamt);
            }

            foreach (AuftragWirtschaftsjahr wj in _auftrag.Wirtschaftsjahre)
            {
                _abbruch.ThrowIfCancellationRequested();
                string wjText = mandantText + " WJ " + wj.Jahr.ToString(CultureInfo.InvariantCulture);

                var wjSchreiber = new LadeSchreiber(dataCube, transaktion, ControllingSchemaDefinition.TabelleWirtschaftsjahre,
                    _auftrag.LaufId, _auftrag.Timeout);
                wjSchreiber.Zeile(Schluessel(
                    _auftrag.MandantId + "_" + wj.Anfang.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)
                    + "-" + wj.Ende.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                    wj.Jahr, wj.Anfang, wj.Ende, wj.Planjahr));
                zeilen += wjSchreiber.Abschliessen();

                foreach (int kostArt in _auftrag.KostArten)
                {
                    _abbruch.ThrowIfCancellationRequested();

                    // Actual values exist only for years with postings; plan-only years have none.
                    List<Wert> ist = new List<Wert>();
                    if (istNoetig && !wj.Planjahr)
                    {
                        Program.Status(wjText + ": Ist-Werte Kost" + kostArt.ToString(CultureInfo.InvariantCulture));
                        ist = LeseWerte(quelle, QuellAbfragen.IstWerte, kostArt, wj, null);
                    }

                    if (_auftrag.Ips.Contains(1))
                    {
                        var istSchreiber = new LadeSchreiber(dataCube, transaktion, ControllingSchemaDefinition.TabelleIst,
                            _auftrag.LaufId, _auftrag.Timeout);
                        foreach (Wert w in ist)
                        {
                            DateTime monat = Monat(wj, w.Periode);
                            istSchreiber.Zeile(Schluessel(Variante, kostArt, w.KostNr, w.Konto, wj.Jahr, w.Periode, monat.Year, monat.Month, w.Betrag));
                        }

                        zeilen += istSchreiber.Abschliessen();
                    }

                    if (planIps.Count == 0)
                    {
                        continue;
                    }

                    var planSchreiber = new LadeSchreiber(dataCube, transaktion, ControllingSchemaDefinition.TabellePlan,
                        _auftrag.LaufId, _auftrag.Timeout);
                    foreach (int ap in _auftrag.Alternativplaene)
                    {
                        _abbruch.ThrowIfCancellationRequested();
                        Program.Status(wjText + ": Planwerte Kost" + kostArt.ToString(CultureInfo.InvariantCulture)
                                       + (ap == 0 ? " Originalplan" : " AP" + ap.ToString(CultureInfo.InvariantCulture)));

                        List<Wert> plan = ap == 0
                            ? LeseWerte(quelle, QuellAbfragen.Originalplan, kostArt, wj, null)
                            : LeseWerte(quelle, QuellAbfragen.Alternativplan, kostArt, wj, ap);
                        foreach (int ips in planIps)
                        {
                            foreach (Wert w in PlanbasierteWerte(ips, plan, ist))
                            {
                                DateTime monat = Monat(wj, w.Periode);
                                planSchreiber.Zeile(Schluessel(Variante, ips, IpsBezeichnungen[ips], ap, kostArt, w.KostNr, w.Konto,
                                    wj.Jahr, w.Periode, monat.Year, monat.Month, w.Betrag));
                            }
                        }
                    }

                    zeilen += planSchreiber.Abschliessen();
                }

                Program.Fortschritt(++erledigt, gesamt);
            }

            return zeilen;
        }

        /// <summary>
        /// The values of one plan-based IPS for one plan: 2 PLAN = the plan values; 3
        /// Planfortschreibung = the actual values up to the last period that has postings, the plan
        /// values after it; 34 Negative / 35 Positive Prognose = the same projection, but each later
        /// period of a cost centre and account takes the lower (34) or the higher (35) of its plan
        /// value and the average actual value per posted period.
        /// </summary>
        private static IEnumerable<Wert> PlanbasierteWerte(int ips, List<Wert> plan, List<Wert> ist)
        {
            if (ips == 2)
            {
                return plan;
            }

            int letztePeriode = ist.Count == 0 ? 0 : ist.Max(w => w.Periode);
            var ergebnis = new List<Wert>(ist);
            if (ips == 3)
            {
                ergebnis.AddRange(plan.Where(w => w.Periode > letztePeriode));
                return ergebnis;
            }

            var istSchnitt = ist
                .GroupBy(w => w.KostNr + "\u0001" + w.Konto)
                .ToDictionary(g => g.Key, g => g.Sum(w => w.Betrag) / Math.Max(1, letztePeriode));
            foreach (Wert w in plan.Where(w => w.Periode > letztePeriode))
            {
                decimal betrag = w.Betrag;
                if (istSchnitt.TryGetValue(w.KostNr + "\u0001" + w.Konto, out decimal schnitt))
                {
                    betrag = ips == 34 ? Math.Min(w.Betrag, schnitt) : Math.Max(w.Betrag, schnitt);
                }

                ergebnis.Add(new Wert(w.KostNr, w.Konto, w.Periode, Math.Round(betrag, 2, MidpointRounding.AwayFromZero)));
            }

            return ergebnis;
        }

        /// <summary>
        /// First day of the calendar month of a period (1 = the month the fiscal year starts in).
        /// </summary>
        private static DateTime Monat(AuftragWirtschaftsjahr wj, int periode)
        {
            return new DateTime(wj.Anfang.Year, wj.Anfang.Month, 1).AddMonths(periode - 1);
        }

        /// <summary>
        /// The client key columns, the given values and Exportdatum, in the column order of the
        /// table definitions.
        /// </summary>
        private object[] Schluessel(params object[] werte)
        {
            var zeile = new List<object> { _auftrag.OrgIdName, _auftrag.MandantId, _auftrag.Mandant };
            zeile.AddRange(werte);
            zeile.Add(_auftrag.Exportdatum);
            return zeile.ToArray();
        }

        private List<Tuple<int, string>> LeseAlternativplaene(SqlConnection quelle)
        {
            var liste = new List<Tuple<int, string>>();
            using (var cmd = new SqlCommand(QuellAbfragen.Alternativplaene, quelle))
            {
                cmd.CommandTimeout = _auftrag.Timeout;
                cmd.Parameters.Add("@Mandant", SqlDbType.Int).Value = _auftrag.Mandant;
                using (_abbruch.Register(cmd.Cancel))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        liste.Add(Tuple.Create(Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture),
                            reader.IsDBNull(1) ? string.Empty : Convert.ToString(reader.GetValue(1), CultureInfo.InvariantCulture)));
                    }
                }
            }

            return liste;
        }

        /// <summary>
        /// Reads values summed per cost centre, account and period for one fiscal year and one cost
        /// type; for an alternative plan also for its number.
        /// </summary>
        private List<Wert> LeseWerte(SqlConnection quelle, string sql, int kostArt, AuftragWirtschaftsjahr wj, int? plan)
        {
            var liste = new List<Wert>();
            using (var cmd = new SqlCommand(sql, quelle))
            {
                cmd.CommandTimeout = _auftrag.Timeout;
                cmd.Parameters.Add("@WjId", SqlDbType.Int).Value = wj.Id;
                cmd.Parameters.Add("@KostArt", SqlDbType.Int).Value = kostArt;
                if (plan.HasValue)
                {
                    cmd.Parameters.Add("@Plan", SqlDbType.Int).Value = plan.Value;
                }

                using (_abbruch.Register(cmd.Cancel))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        liste.Add(new Wert(
                            Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture),
                            Convert.ToString(reader.GetValue(1), CultureInfo.InvariantCulture),
                            Convert.ToInt32(reader.GetValue(2), CultureInfo.InvariantCulture),
                            reader.IsDBNull(3) ? 0m : Convert.ToDecimal(reader.GetValue(3), CultureInfo.InvariantCulture)));
                    }
                }
            }

            _abbruch.ThrowIfCancellationRequested();
            return liste;
        }

        /// <summary>
        /// One summed value: cost centre number, account, period of the fiscal year, amount.
        /// </summary>
        private sealed class Wert
        {
            public Wert(string kostNr, string konto, int periode, decimal betrag)
            {
                KostNr = kostNr;
                Konto = konto;
                Periode = periode;
                Betrag = betrag;
            }

            public string KostNr { get; }
            public string Konto { get; }
            public int Periode { get; }
            public decimal Betrag { get; }
        }
    }
}
