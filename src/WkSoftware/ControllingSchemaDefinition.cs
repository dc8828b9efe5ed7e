using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TelroVo.DataCube.WkSoftware
{
    /// <summary>
    /// The controlling tables of the DataCube database: names, columns and DDL. Each table has a
    /// load table (name + "_Laden") with a leading LaufId column. The worker processes write there;
    /// only Factory_WK.Controlling_FlushRun moves the rows of a run into the tables themselves, so
    /// a cancelled or failed run leaves the controlling tables as they were. This file is also
    /// compiled into the worker (Common.Business.Controlling.Export.Worker), so it uses nothing but
    /// the framework.
    /// </summary>
    public static class ControllingSchemaDefinition
    {
        /// <summary>
        /// Suffix of the load table that belongs to each controlling table.
        /// </summary>
        public const string LadenSuffix = "_Laden";

        /// <summary>
        /// Column of the load tables that holds the run the row belongs to.
        /// </summary>
        public const string LaufIdSpalte = "LaufId";

        public const string TabelleWirtschaftsjahre = "ControllingWirtschaftsjahre";
        public const string TabelleIst = "ControllingIst";
        public const string TabellePlan = "ControllingPlan";
        public const string TabelleAlternativplaene = "ControllingAlternativplaene";

        /// <summary>
        /// One column: name, SQL Server type as written in the DDL and the .NET type a reader
        /// returns for it.
        /// </summary>
        public sealed class Spalte
        {
            public Spalte(string name, string sqlTyp, Type clrTyp)
            {
                Name = name;
                SqlTyp = sqlTyp;
                ClrTyp = clrTyp;
            }

            public string Name { get; private set; }
            public string SqlTyp { get; private set; }
            public Type ClrTyp { get; private set; }
        }

        /// <summary>
        /// One controlling table with its columns in DDL order.
        /// </summary>
        public sealed class Tabelle
        {
            public Tabelle(string name, params Spalte[] spalten)
            {
                Name = name;
                Spalten = spalten;
            }

            public string Name { get; private set; }
            public IList<Spalte> Spalten { get; private set; }

            public string LadeTabelle => Name + LadenSuffix;

            /// <summary>
            /// Column list in DDL order, each name in brackets, separated by commas.
            /// </summary>
            public string SpaltenListe => string.Join(", ", Spalten.Select(s => "[" + s.Name + "]"));
        }

        // Every table starts with the client key used by the other DataCube tables (OrgIdName,
        // MandantId = OrgIdName + "_" + client number, Mandant) and ends with Exportdatum.
        private static Spalte[] Schluessel() => new[]
        {
            new Spalte("OrgIdName", "NVARCHAR(100) NOT NULL", typeof(string)),
            new Spalte("MandantId", "NVARCHAR(100) NOT NULL", typeof(string)),
            new Spalte("Mandant", "INT NOT NULL", typeof(int)),
        };

        private static readonly Spalte Exportdatum = new Spalte("Exportdatum", "DATETIME NOT NULL", typeof(DateTime));

        private static Tabelle Neu(string name, params Spalte[] spalten)
            => new Tabelle(name, Schluessel().Concat(spalten).Concat(new[] { Exportdatum }).ToArray());

        /// <summary>
        /// All controlling tables. The order is the display order of the statistics
        /// (FormMain.Statistik_Controlling_Anzeigen has six places).
        /// </summary>
        public static readonly IList<Tabelle> Tabellen = new List<Tabelle>
        {
            // The client's fiscal years taken into the run; Planjahr marks plan-only years.
            Neu(TabelleWirtschaftsjahre,
                new Spalte("WjId", "NVARCHAR(150) NOT NULL", typeof(string)),
                new Spalte("Wirtschaftsjahr", "INT NOT NULL", typeof(int)),
                new Spalte("WirtschaftsjahrAnfang", "DATETIME NOT NULL", typeof(DateTime)),
                new Spalte("WirtschaftsjahrEnde", "DATETIME NOT NULL", typeof(DateTime)),
                new Spalte("Planjahr", "BIT NOT NULL", typeof(bool))),

            // Actual values (IPS 1) per cost centre/cost object, account and month of the postings.
            Neu(TabelleIst,
                new Spalte("Variante", "NVARCHAR(3) NOT NULL", typeof(string)),
                new Spalte("KostArt", "INT NOT NULL", typeof(int)),
                new Spalte("KostNr", "NVARCHAR(20) NOT NULL", typeof(string)),
                new Spalte("Konto", "NVARCHAR(20) NOT NULL", typeof(string)),
                new Spalte("Wirtschaftsjahr", "INT NOT NULL", typeof(int)),
                new Spalte("Periode", "INT NOT NULL", typeof(int)),
                new Spalte("Jahr", "INT NOT NULL", typeof(int)),
                new Spalte("Monat", "INT NOT NULL", typeof(int)),
                new Spalte("Betrag", "DECIMAL(19,2) NOT NULL", typeof(decimal))),

            // Plan-based values (IPS 2, 3, 34, 35) per plan: AlternativplanNr 0 is the original
            // plan, 1..30 the alternative plans.
            Neu(TabellePlan,
                new Spalte("Variante", "NVARCHAR(3) NOT NULL", typeof(string)),
                new Spalte("Ips", "INT NOT NULL", typeof(int)),
                new Spalte("IpsBezeichnung", "NVARCHAR(50) NOT NULL", typeof(string)),
                new Spalte("AlternativplanNr", "INT NOT NULL", typeof(int)),
                new Spalte("KostArt", "INT NOT NULL", typeof(int)),
                new Spalte("KostNr", "NVARCHAR(20) NOT NULL", typeof(string)),
                new Spalte("Konto", "NVARCHAR(20) NOT NULL", typeof(string)),
                new Spalte("Wirtschaftsjahr", "INT NOT NULL", typeof(int)),
                new Spalte("Periode", "INT NOT NULL", typeof(int)),
                new Spalte("Jahr", "INT NOT NULL", typeof(int)),
                new Spalte("Monat", "INT NOT NULL", typeof(int)),
                new Spalte("Betrag", "DECIMAL(19,2) NOT NULL", typeof(decimal))),

            // The client's alternative plans (number and name) exported with the run.
            Neu(TabelleAlternativplaene,
                new Spalte("AlternativplanNr", "INT NOT NULL", typeof(int)),
                new Spalte("Alternativplan", "NVARCHAR(100) NOT NULL", typeof(string))),
        };

        /// <summary>
        /// Names of the controlling tables, in display order; every name starts with
        /// "Controlling".
        /// </summary>
        public static IEnumerable<string> Tabellennamen => Tabellen.Select(t => t.Name);

        /// <summary>
        /// Returns the table with this name (ordinal, case-insensitive) or null.
        /// </summary>
        public static Tabelle Finde(string name)
            => Tabellen.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// One CREATE TABLE statement per controlling table followed by one per load table, each a
        /// batch of its own, for Sql_Helper.CreateDatabase. They run in the DataCube database.
        /// </summary>
        public static IEnumerable<string> CreateTableStatements
        {
            get
            {
                foreach (Tabelle tabelle in Tabellen)
                {
                    yield return CreateTable(tabelle.Name, tabelle.Spalten, false);
                }

                foreach (Tabelle tabelle in Tabellen)
                {
                    yield return CreateTable(tabelle.LadeTabelle, tabelle.Spalten, true);
                }
            }
        }

        private static string CreateTable(string name, IEnumerable<Spalte> spalten, bool mitLaufId)
        {
            var sb = new StringBuilder();
            sb.Append("CREATE TABLE dbo.[").Append(name).Append("] (");
            var teile = new List<string>();
            if (mitLaufId)
            {
                teile.Add("[" + LaufIdSpalte + "] NVARCHAR(36) NOT NULL");
            }

            teile.AddRange(spalten.Select(s => "[" + s.Name + "] " + s.SqlTyp));
            sb.Append(string.Join(", ", teile));
            sb.Append(")");
            return sb.ToString();
        }
    }
}
