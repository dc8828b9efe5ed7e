using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using TelroVo.DataCube.WkSoftware;

namespace Common.Business.Controlling.Export.Worker
{
    /// <summary>
    /// Writes rows into the load table of one controlling table inside the worker's transaction.
    /// Rows are collected and sent as one INSERT with several VALUES rows, every value a
    /// parameter; a statement stays below SQL Server's limit of 2,100 parameters.
    /// </summary>
    internal sealed class LadeSchreiber
    {
        private const int MaxParameter = 2000;

        private readonly SqlConnection _verbindung;
        private readonly SqlTransaction _transaktion;
        private readonly ControllingSchemaDefinition.Tabelle _tabelle;
        private readonly string _laufId;
        private readonly int _timeout;
        private readonly int _zeilenJeBefehl;
        private readonly List<object[]> _puffer = new List<object[]>();
        private long _geschrieben;

        public LadeSchreiber(SqlConnection verbindung, SqlTransaction transaktion, string tabellenname, string laufId, int timeout)
        {
            _verbindung = verbindung;
            _transaktion = transaktion;
            _tabelle = ControllingSchemaDefinition.Finde(tabellenname);
            _laufId = laufId;
            _timeout = timeout;
            // LaufId plus the table's columns per row.
            _zeilenJeBefehl = Math.Max(1, MaxParameter / (_tabelle.Spalten.Count + 1));
        }

        /// <summary>
        /// Adds one row; the values follow the column order of the table definition (without
        /// LaufId).
        /// </summary>
        public void Zeile(object[] werte)
        {
            if (werte.Length != _tabelle.Spalten.Count)
            {
                throw new ArgumentException("Die Zeile für " + _tabelle.Name + " hat " + werte.Length
                                            + " Werte, die Tabelle " + _tabelle.Spalten.Count + " Spalten.");
            }

            _puffer.Add(werte);
            if (_puffer.Count >= _zeilenJeBefehl)
            {
                Senden();
            }
        }

        /// <summary>
        /// Sends what is left and returns the number of rows written by this writer.
        /// </summary>
        public long Abschliessen()
        {
            Senden();
            return _geschrieben;
        }

        private void Senden()
        {
            if (_puffer.Count == 0)
            {
                return;
            }

            var sql = new StringBuilder();
            sql.Append("INSERT INTO dbo.[").Append(_tabelle.LadeTabelle).Append("] ([")
                .Append(ControllingSchemaDefinition.LaufIdSpalte).Append("], ")
                .Append(_tabelle.SpaltenListe).Append(") VALUES ");

            using (var cmd = new SqlCommand { Connection = _verbindung, Transaction = _transaktion, CommandTimeout = _timeout })
            {
                int p = 0;
                for (int z = 0; z < _puffer.Count; z++)
                {
                    if (z > 0)
                    {
                        sql.Append(", ");
                    }

                    sql.Append('(');
                    string name = "@p" + (p++).ToString(CultureInfo.InvariantCulture);
                    cmd.Parameters.AddWithValue(name, _laufId);
                    sql.Append(name);
                    object[] werte = _puffer[z];
                    for (int s = 0; s < werte.Length; s++)
                    {
                        name = "@p" + (p++).ToString(CultureInfo.InvariantCulture);
                        cmd.Parameters.AddWithValue(name, werte[s] ?? DBNull.Value);
                        sql.Append(", ").Append(name);
                    }

                    sql.Append(')');
                }

                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
            }

            _geschrieben += _puffer.Count;
            _puffer.Clear();
        }
    }
}
