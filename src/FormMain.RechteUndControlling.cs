/*
 * Decides which export checkboxes the current SQL login may use, and fills the controlling tab's
 * filter controls from a Faktoren object. SQL_BBS reads server, database and login from the
 * toolbar and asks Sql_Helper whether the login is sysadmin. A sysadmin gets the checkbox groups
 * enabled by license flags alone. Any other login has its row loaded from table WkBBS, and each
 * checkbox gets Enabled and Checked from one boolean column plus the stored faktoren values. The
 * Mandant helpers read dgv_WK_Mandanten_VonBis, while LoadFromFaktoren rebuilds the IPS list, the
 * year controls and the AP list from _controllingFaktoren.
 */
namespace TelroVo.DataCube {
    public partial class FormMain : System.Windows.Forms.Form {
        /// <summary>
        /// Runs only when no earlier connection failure is flagged and a database name is filled
        /// in. When either check stops it, no control changes and Check_Action is not called.
        /// </summary>
        protected void SQL_BBS() {
            // Sql_Helper keeps this flag across calls, so once a connection attempt has been
            // marked as failed, every later call returns here at once.
            if (TelroVo.DataCube.Parameter.Sql_Helper.ServerVerbindungFehlgeschlagen) {
                return;
            }

            // An empty database field skips the whole method, including the closing Check_Action
            // call.
            if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text)) {
                // faktoren is replaced by a new Faktoren constructed from the current instance.
                // Every Checked value restored below is read from this new object.
                faktoren = new TelroVo.DataCube.Parameter.Faktoren(faktoren);

                string server = Ts_Sql_Server.Text;
                string sqlDb = Ts_Txt_SqlDB.Text;
                string benutzername = Ts_Sql_User.Text;
                string benutzerpasswort = SqlUserPassword;

                // The result is stored in the SqlSysadmin field and chooses the branch below. The
                // connection string is built from the same four values right after.
                SqlSysadmin = TelroVo.DataCube.Parameter.Sql_Helper.IsSysAdmin(server, sqlDb, benutzername, benutzerpasswort);

                using System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(TelroVo.DataCube.Parameter.Sql_Helper.BuildConnectionString(server, sqlDb, benutzername, benutzerpasswort));
                // Without the BBS license entry, the else branch only tests that the connection
                // opens and leaves every checkbox as it was.
                if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_BBS_Entry) {
                    try {
                        // The state check avoids calling Open twice. The using declaration
                        // disposes the connection when the method ends, after Check_Action has
                        // run.
                        if (sqlConnection.State != System.Data.ConnectionState.Open) {
                            sqlConnection.Open();
                        }

                        // A sysadmin only has controls enabled; their Checked state is left as it
                        // was. The Elster, Kost1/Kost2 Bewegungen and Lohn controls still follow
                        // their license flags.
                        if (SqlSysadmin) {
                            // Der User hat Sysadmin-Rechte, also aktiviere ich die Checkboxen
                            Chk_Auto_Debitoren.Enabled = true;
                            Chk_Auto_Kreditoren.Enabled = true;
                            Chk_Auto_Sachkonten.Enabled = true;
                            Chk_Auto_Unterkonten.Enabled = true;
                            Chk_Auto_SslZkd.Enabled = true;

                            // Belege
                            Chk_Auto_Kblatt_Debitoren.Enabled = true;
                            Chk_Auto_Kblatt_Kreditoren.Enabled = true;
                            Chk_Auto_Kblatt_Sachkonten.Enabled = true;

                            // Buchungen
                            Chk_Auto_Salden_Debitoren.Enabled = true;
                            Chk_Auto_Salden_Kreditoren.Enabled = true;
                            Chk_Auto_Salden_Sachkonten.Enabled = true;

                            // Posten
                            Chk_Auto_Op_Debitoren.Enabled = true;
                            Chk_Auto_Op_Kreditoren.Enabled = true;
                            Chk_Auto_Ausgez_Debitoren.Enabled = true;
                            Chk_Auto_Ausgez_Kreditoren.Enabled = true;

                            // überlappende Checkboxen
                            Chk_Auto_Kanzlei.Enabled = true;
                            Chk_Auto_Kost1.Enabled = true;
                            Chk_Auto_Kost2.Enabled = true;

                            // Mandantenkonfig.
                            Chk_BilanzGuv.Enabled = true;
                            // Without the Elster license this checkbox is disabled even for a
                            // sysadmin, and its Checked state is not changed.
                            if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Elster) {
                                Chk_Tax_Elster.Enabled = true;
                            } else {
                                Chk_Tax_Elster.Enabled = false;
                            }

                            // Both Kost Bewegungen checkboxes share the controlling license flag,
                            // so they are always enabled or disabled together here.
                            if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Controlling) {
                                Chk_Kost1_Bewegungen.Enabled = true;
                                Chk_Kost2_Bewegungen.Enabled = true;
                            } else {
                                Chk_Kost1_Bewegungen.Enabled = false;
                                Chk_Kost2_Bewegungen.Enabled = false;
                            }

                            // Personalstamm is enabled whatever the payroll license says. The five
                            // other Lohn checkboxes and Grp_Lohnbewegungen follow
                            // Datacube_Lizenz_Lohn.
                            Chk_Lohn_Personalstamm.Enabled = true;
                            if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Lohn) {
                                Chk_Lohn_Krankenkassen.Enabled = true;
                                Chk_Lohn_Lohnarten.Enabled = true;
                                Chk_Lohn_Lohnkonten.Enabled = true;
                                Chk_Lohn_Lohnbewegungen.Enabled = true;
                                Chk_Lohn_Lohnstatus.Enabled = true;
                                Grp_Lohnbewegungen.Enabled = true;
                            } else {
                                Chk_Lohn_Krankenkassen.Enabled = false;
                                Chk_Lohn_Lohnarten.Enabled = false;
                                Chk_Lohn_Lohnkonten.Enabled = false;
                                Chk_Lohn_Lohnbewegungen.Enabled = false;
                                Chk_Lohn_Lohnstatus.Enabled = false;
                                Grp_Lohnbewegungen.Enabled = false;
                            }
                        } else {
                            // Der User ist kein Sysadmin auf der SQL-Datenbank, deshalb hole ich die Berechtigungen aus der DataCube-Datenbank
                            System.Data.SqlClient.SqlDataAdapter SqlDataAdapterUL = new System.Data.SqlClient.SqlDataAdapter("select * from WkBBS where Sql_Login = @SqlLogin", sqlConnection);

                            // The login is bound as a VarChar parameter rather than joined into
                            // the SQL text, so quotes in the login cannot change the query. The
                            // discard takes the value of the chained assignment.
                            _ = SqlDataAdapterUL.SelectCommand.Parameters.Add("@SqlLogin", System.Data.SqlDbType.VarChar).Value = Ts_Sql_User.Text;

                            // Datenset für WkBBS
                            System.Data.DataSet SqlDsUL_BBS = new System.Data.DataSet();
                            // Fill runs the select on the connection opened above. Tables[0] holds
                            // every WkBBS row that the server matched for the login.
                            _ = SqlDataAdapterUL.Fill(SqlDsUL_BBS);

                            // With no matching row, control goes to the hint message below and
                            // every checkbox keeps its previous state.
                            if (SqlDsUL_BBS.Tables[0].Rows.Count > 0) {
                                // Each returned row is checked again in C#. The string Equals call
                                // below is ordinal and case-sensitive, so only rows whose column 5
                                // exactly equals the toolbar text are applied. If several rows
                                // match, later rows overwrite the control states set by earlier
                                // ones.
                                foreach (System.Data.DataRow SqlDataRowUL_BBS in SqlDsUL_BBS.Tables[0].Rows) {
                                    // spezifischeBerechtigungen lives only inside this iteration.
                                    // After the loop, the checked rights survive only as the
                                    // Enabled and Checked states of the controls.
                                    TelroVo.DataCube.Parameter.Bbs spezifischeBerechtigungen = new TelroVo.DataCube.Parameter.Bbs {
                                        Sql_Login = SqlDataRowUL_BBS.ItemArray[5].ToString() // Sql_Login steht in der sechsten Spalte
                                    };
                                    if (spezifischeBerechtigungen.Sql_Login.Equals(Ts_Sql_User.Text)) {
                                        // Every flag is read by position from ItemArray of a
                                        // select *, so these indices depend on the column order of
                                        // WkBBS. Inserting or moving a column there shifts every
                                        // later flag.
                                        spezifischeBerechtigungen.srvrolemember = SqlDataRowUL_BBS.ItemArray[7].ToString();

                                        // Posten
                                        spezifischeBerechtigungen.AusgeziffertePostenDebitoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[8].ToString()); // AusgeziffertePostenDebitoren - steht in der neunten Spalte
                                        // The same pattern repeats for each right. When it is
                                        // denied, the checkbox is disabled and unchecked. When it
                                        // is granted, the checkbox is enabled and its saved choice
                                        // is restored from faktoren: a granted right with a saved
                                        // false stays enabled but unchecked.
                                        if (!spezifischeBerechtigungen.AusgeziffertePostenDebitoren) {
                                            Chk_Auto_Ausgez_Debitoren.Enabled = false;
                                            Chk_Auto_Ausgez_Debitoren.Checked = false;
                                        } else {
                                            Chk_Auto_Ausgez_Debitoren.Enabled = true;
                                            Chk_Auto_Ausgez_Debitoren.Checked = faktoren.Chk_Auto_Ausgez_Debitoren;
                                        }

                                        // Convert.ToBoolean on a string accepts only "True" or
                                        // "False", ignoring case. An empty string from a DBNull
                                        // column throws FormatException, which jumps to the catch
                                        // and leaves all later checkboxes untouched.
                                        spezifischeBerechtigungen.AusgeziffertePostenKreditoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[9].ToString()); // AusgeziffertePostenKreditoren - steht in der zehnten Spalte
                                        if (!spezifischeBerechtigungen.AusgeziffertePostenKreditoren) {
                                            Chk_Auto_Ausgez_Kreditoren.Enabled = false;
                                            Chk_Auto_Ausgez_Kreditoren.Checked = false;
                                        } else {
                                            Chk_Auto_Ausgez_Kreditoren.Enabled = true;
                                            Chk_Auto_Ausgez_Kreditoren.Checked = faktoren.Chk_Auto_Ausgez_Kreditoren;
                                        }

                                        // Bilanzen
                                        spezifischeBerechtigungen.BilanzGuv = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[10].ToString()); // BilanzGuv - steht in der elften Spalte
                                        // BilanzGuv comes from column 10. Denying it also clears
                                        // any choice restored earlier in this method.
                                        if (!spezifischeBerechtigungen.BilanzGuv) {
                                            Chk_BilanzGuv.Enabled = false;
                                            Chk_BilanzGuv.Checked = false;
                                        } else {
                                            Chk_BilanzGuv.Enabled = true;
                                            Chk_BilanzGuv.Checked = faktoren.Chk_BilanzGuv;
                                        }

                                        // überlappende Checkboxen
                                        spezifischeBerechtigungen.FreieFelderMandant = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[11].ToString()); // FreieFelderMandant - steht in der zwölften Spalte
                                        // The FreieFelderMandant right controls the Kanzlei
                                        // checkbox, not a checkbox named after the right.
                                        if (!spezifischeBerechtigungen.FreieFelderMandant) {
                                            Chk_Auto_Kanzlei.Enabled = false;
                                            Chk_Auto_Kanzlei.Checked = false;
                                        } else {
                                            Chk_Auto_Kanzlei.Enabled = true;
                                            Chk_Auto_Kanzlei.Checked = faktoren.Chk_Auto_Kanzlei;
                                        }

                                        // Indices jump from 11 to 18, so columns 12 to 17 of the
                                        // row are never read here.
                                        spezifischeBerechtigungen.KontenblattDebitoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[18].ToString()); // KontenblattDebitoren - steht in der 19. Spalte
                                        if (!spezifischeBerechtigungen.KontenblattDebitoren) {
                                            Chk_Auto_Kblatt_Debitoren.Enabled = false;
                                            Chk_Auto_Kblatt_Debitoren.Checked = false;
                                        } else {
                                            Chk_Auto_Kblatt_Debitoren.Enabled = true;
                                            Chk_Auto_Kblatt_Debitoren.Checked = faktoren.Chk_Auto_Kblatt_Debitoren;
                                        }

                                        // The account-sheet rights for Kreditoren and Sachkonten
                                        // follow in columns 19 and 20.
                                        spezifischeBerechtigungen.KontenblattKreditoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[19].ToString()); // KontenblattKreditoren - steht in der 20. Spalte
                                        if (!spezifischeBerechtigungen.KontenblattKreditoren) {
                                            Chk_Auto_Kblatt_Kreditoren.Enabled = false;
                                            Chk_Auto_Kblatt_Kreditoren.Checked = false;
                                        } else {
                                            Chk_Auto_Kblatt_Kreditoren.Enabled = true;
                                            Chk_Auto_Kblatt_Kreditoren.Checked = faktoren.Chk_Auto_Kblatt_Kreditoren;
                                        }

                                        spezifischeBerechtigungen.KontenblattSachkonten = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[20].ToString()); // KontenblattSachkonten - steht in der 21. Spalte
                                        if (!spezifischeBerechtigungen.KontenblattSachkonten) {
                                            Chk_Auto_Kblatt_Sachkonten.Enabled = false;
                                            Chk_Auto_Kblatt_Sachkonten.Checked = false;
                                        } else {
                                            Chk_Auto_Kblatt_Sachkonten.Enabled = true;
                                            Chk_Auto_Kblatt_Sachkonten.Checked = faktoren.Chk_Auto_Kblatt_Sachkonten;
                                        }

                                        // The Kost1 Bewegungen right overrides the enabled state
                                        // set by any earlier code. It does not check the
                                        // controlling license the way the sysadmin branch does.
                                        spezifischeBerechtigungen.Kost1Bewegung = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[21].ToString()); // Kost1Bewegung - steht in der 22. Spalte
                                        if (!spezifischeBerechtigungen.Kost1Bewegung) {
                                            Chk_Kost1_Bewegungen.Enabled = false;
                                            Chk_Kost1_Bewegungen.Checked = false;
                                        } else {
                                            Chk_Kost1_Bewegungen.Enabled = true;
                                            Chk_Kost1_Bewegungen.Checked = faktoren.Chk_Kost1_Bewegungen;
                                        }

                                        // Kost1Plan is parsed and stored on the Bbs object, but no
                                        // control in this method depends on it. A bad value here
                                        // still throws and stops the pass.
                                        spezifischeBerechtigungen.Kost1Plan = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[22].ToString()); // Kost1Plan - steht in der 23 Spalte

                                        spezifischeBerechtigungen.Kost2Bewegung = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[23].ToString()); // Kost2Bewegung - steht in der 24 Spalte
                                        if (!spezifischeBerechtigungen.Kost2Bewegung) {
                                            Chk_Kost2_Bewegungen.Enabled = false;
                                            Chk_Kost2_Bewegungen.Checked = false;
                                        } else {
                                            Chk_Kost2_Bewegungen.Enabled = true;
                                            Chk_Kost2_Bewegungen.Checked = faktoren.Chk_Kost2_Bewegungen;
                                        }

                                        // Like Kost1Plan, Kost2Plan is stored only on the local
                                        // object.
                                        spezifischeBerechtigungen.Kost2Plan = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[24].ToString()); // Kost2Plan - steht in der 25 Spalte

                                        // Löhne
                                        if (TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Lohn) {
                                            // Columns 25 to 29 are parsed only when the payroll
                                            // license is present. Without it they are never
                                            // converted, so bad values there cannot stop the pass.
                                            spezifischeBerechtigungen.LohnBewegungen = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[25].ToString()); // Lohnbewegungen - steht in der 26. Spalte
                                            if (!spezifischeBerechtigungen.LohnBewegungen) {
                                                Chk_Lohn_Lohnbewegungen.Enabled = false;
                                                Chk_Lohn_Lohnbewegungen.Checked = false;
                                            } else {
                                                Chk_Lohn_Lohnbewegungen.Enabled = true;
                                                Chk_Lohn_Lohnbewegungen.Checked = faktoren.Chk_Lohn_Lohnbewegung;
                                            }
                                            // The Lohnkonten flag from column 26 gates its
                                            // checkbox the same way as the others.
                                            spezifischeBerechtigungen.LohnKonten = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[26].ToString()); // LohnKonten - steht in der 27. Spalte
                                            if (!spezifischeBerechtigungen.LohnKonten) {
                                                Chk_Lohn_Lohnkonten.Enabled = false;
                                                Chk_Lohn_Lohnkonten.Checked = false;
                                            } else {
                                                Chk_Lohn_Lohnkonten.Enabled = true;
                                                Chk_Lohn_Lohnkonten.Checked = faktoren.Chk_Lohn_Lohnkonten;
                                            }
                                            spezifischeBerechtigungen.LohnKrankenkassen = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[27].ToString()); // LohnKrankenkassen - steht in der 28. Spalte
                                            if (!spezifischeBerechtigungen.LohnKrankenkassen) {
                                                Chk_Lohn_Krankenkassen.Enabled = false;
                                                Chk_Lohn_Krankenkassen.Checked = false;
                                            } else {
                                                Chk_Lohn_Krankenkassen.Enabled = true;
                                                Chk_Lohn_Krankenkassen.Checked = faktoren.Chk_Lohn_Krankenkassen;
                                            }
                                            // The Lohnarten flag from column 28 gates its checkbox
                                            // the same way as the others.
                                            spezifischeBerechtigungen.LohnLohnarten = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[28].ToString()); // LohnLohnarten - steht in der 29. Spalte
                                            if (!spezifischeBerechtigungen.LohnLohnarten) {
                                                Chk_Lohn_Lohnarten.Enabled = false;
                                                Chk_Lohn_Lohnarten.Checked = false;
                                            } else {
                                                Chk_Lohn_Lohnarten.Enabled = true;
                                                Chk_Lohn_Lohnarten.Checked = faktoren.Chk_Lohn_Lohnarten;
                                            }
                                            // LohnStatus is restored from
                                            // faktoren.Chk_Lohn_LohnStatus, which is spelled
                                            // differently from the checkbox name.
                                            spezifischeBerechtigungen.LohnStatus = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[29].ToString()); // LohnStatus - steht in der 30. Spalte
                                            if (!spezifischeBerechtigungen.LohnStatus) {
                                                Chk_Lohn_Lohnstatus.Enabled = false;
                                                Chk_Lohn_Lohnstatus.Checked = false;
                                            } else {
                                                Chk_Lohn_Lohnstatus.Enabled = true;
                                                Chk_Lohn_Lohnstatus.Checked = faktoren.Chk_Lohn_LohnStatus;
                                            }
                                        } else {
                                            // Without the payroll license all five Lohn checkboxes
                                            // are disabled and unchecked, whatever the row says.
                                            // Grp_Lohnbewegungen is not touched in this branch.
                                            Chk_Lohn_Lohnbewegungen.Enabled = false;
                                            Chk_Lohn_Lohnbewegungen.Checked = false;
                                            Chk_Lohn_Lohnkonten.Enabled = false;
                                            Chk_Lohn_Lohnkonten.Checked = false;
                                            Chk_Lohn_Krankenkassen.Enabled = false;
                                            Chk_Lohn_Krankenkassen.Checked = false;
                                            Chk_Lohn_Lohnarten.Enabled = false;
                                            Chk_Lohn_Lohnarten.Checked = false;
                                            Chk_Lohn_Lohnstatus.Enabled = false;
                                            Chk_Lohn_Lohnstatus.Checked = false;
                                        }

                                        // Posten
                                        spezifischeBerechtigungen.OffenePostenDebitoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[30].ToString()); // OffenePostenDebitoren - steht in der 31. Spalte
                                        if (!spezifischeBerechtigungen.OffenePostenDebitoren) {
                                            Chk_Auto_Op_Debitoren.Enabled = false;
                                            Chk_Auto_Op_Debitoren.Checked = false;
                                        } else {
                                            Chk_Auto_Op_Debitoren.Enabled = true;
                                            Chk_Auto_Op_Debitoren.Checked = faktoren.Chk_Auto_Op_Debitoren;
                                        }

                                        spezifischeBerechtigungen.OffenePostenKreditoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[31].ToString()); // OffenePostenKreditoren - steht in der 32. Spalte
                                        if (!spezifischeBerechtigungen.OffenePostenKreditoren) {
                                            Chk_Auto_Op_Kreditoren.Enabled = false;
                                            Chk_Auto_Op_Kreditoren.Checked = false;
                                        } else {
                                            Chk_Auto_Op_Kreditoren.Enabled = true;
                                            Chk_Auto_Op_Kreditoren.Checked = faktoren.Chk_Auto_Op_Kreditoren;
                                        }

                                        // Protocol is only stored on the local object, and no
                                        // control is set from it.
                                        spezifischeBerechtigungen.Protocol = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[32].ToString()); // Protocol - steht in der 33. Spalte

                                        // The balance rights for Debitoren, Kreditoren and
                                        // Sachkonten are in columns 33 to 35.
                                        spezifischeBerechtigungen.SaldenDebitoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[33].ToString()); // SaldenDebitoren - steht in der 34. Spalte
                                        if (!spezifischeBerechtigungen.SaldenDebitoren) {
                                            Chk_Auto_Salden_Debitoren.Enabled = false;
                                            Chk_Auto_Salden_Debitoren.Checked = false;
                                        } else {
                                            Chk_Auto_Salden_Debitoren.Enabled = true;
                                            Chk_Auto_Salden_Debitoren.Checked = faktoren.Chk_Auto_Salden_Debitoren;
                                        }

                                        spezifischeBerechtigungen.SaldenKreditoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[34].ToString()); // SaldenKreditoren - steht in der 35. Spalte
                                        if (!spezifischeBerechtigungen.SaldenKreditoren) {
                                            Chk_Auto_Salden_Kreditoren.Enabled = false;
                                            Chk_Auto_Salden_Kreditoren.Checked = false;
                                        } else {
                                            Chk_Auto_Salden_Kreditoren.Enabled = true;
                                            Chk_Auto_Salden_Kreditoren.Checked = faktoren.Chk_Auto_Salden_Kreditoren;
                                        }

                                        spezifischeBerechtigungen.SaldenSachkonten = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[35].ToString()); // SaldenSachkonten - steht in der 36. Spalte
                                        if (!spezifischeBerechtigungen.SaldenSachkonten) {
                                            Chk_Auto_Salden_Sachkonten.Enabled = false;
                                            Chk_Auto_Salden_Sachkonten.Checked = false;
                                        } else {
                                            Chk_Auto_Salden_Sachkonten.Enabled = true;
                                            Chk_Auto_Salden_Sachkonten.Checked = faktoren.Chk_Auto_Salden_Sachkonten;
                                        }

                                        // Stamm
                                        spezifischeBerechtigungen.StammDebitoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[36].ToString()); // StammDebitoren - steht in der 37. Spalte
                                        if (!spezifischeBerechtigungen.StammDebitoren) {
                                            Chk_Auto_Debitoren.Enabled = false;
                                            Chk_Auto_Debitoren.Checked = false;
                                        } else {
                                            Chk_Auto_Debitoren.Enabled = true;
                                            Chk_Auto_Debitoren.Checked = faktoren.Chk_Auto_Debitoren;
                                        }

                                        spezifischeBerechtigungen.StammKost1 = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[37].ToString()); // StammKost1 - steht in der 38. Spalte
                                        if (!spezifischeBerechtigungen.StammKost1) {
                                            Chk_Auto_Kost1.Enabled = false;
                                            Chk_Auto_Kost1.Checked = false;
                                        } else {
                                            Chk_Auto_Kost1.Enabled = true;
                                            Chk_Auto_Kost1.Checked = faktoren.Chk_Auto_Kost1;
                                        }

                                        spezifischeBerechtigungen.StammKost2 = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[38].ToString()); // StammKost2 - steht in der 39. Spalte
                                        if (!spezifischeBerechtigungen.StammKost2) {
                                            Chk_Auto_Kost2.Enabled = false;
                                            Chk_Auto_Kost2.Checked = false;
                                        } else {
                                            Chk_Auto_Kost2.Enabled = true;
                                            Chk_Auto_Kost2.Checked = faktoren.Chk_Auto_Kost2;
                                        }

                                        spezifischeBerechtigungen.StammKreditoren = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[39].ToString()); // StammKreditoren - steht in der 40. Spalte
                                        if (!spezifischeBerechtigungen.StammKreditoren) {
                                            Chk_Auto_Kreditoren.Enabled = false;
                                            Chk_Auto_Kreditoren.Checked = false;
                                        } else {
                                            Chk_Auto_Kreditoren.Enabled = true;
                                            Chk_Auto_Kreditoren.Checked = faktoren.Chk_Auto_Kreditoren;
                                        }

                                        // StammMandant in column 40 controls Chk_Auto_Mandant.
                                        spezifischeBerechtigungen.StammMandant = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[40].ToString()); // StammMandant - steht in der 41. Spalte
                                        if (!spezifischeBerechtigungen.StammMandant) {
                                            Chk_Auto_Mandant.Enabled = false;
                                            Chk_Auto_Mandant.Checked = false;
                                        } else {
                                            Chk_Auto_Mandant.Checked = faktoren.Chk_Auto_Mandant;
                                        }

                                        spezifischeBerechtigungen.StammPersonal = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[41].ToString()); // StammPersonal - steht in der 42. Spalte
                                        if (!spezifischeBerechtigungen.StammPersonal) {
                                            Chk_Lohn_Personalstamm.Enabled = false;
                                            Chk_Lohn_Personalstamm.Checked = false;
                                        } else {
                                            Chk_Lohn_Personalstamm.Enabled = true;
                                            // The Personalstamm checkbox is restored from
                                            // faktoren.Chk_Auto_Personal, not from a field named
                                            // after the checkbox.
                                            Chk_Lohn_Personalstamm.Checked = faktoren.Chk_Auto_Personal;
                                        }

                                        spezifischeBerechtigungen.StammSachkonten = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[42].ToString()); // StammSachkonten - steht in der 43. Spalte
                                        if (!spezifischeBerechtigungen.StammSachkonten) {
                                            Chk_Auto_Sachkonten.Enabled = false;
                                            Chk_Auto_Sachkonten.Checked = false;
                                        } else {
                                            Chk_Auto_Sachkonten.Enabled = true;
                                            Chk_Auto_Sachkonten.Checked = faktoren.Chk_Auto_Sachkonten;
                                        }

                                        spezifischeBerechtigungen.StammUnterkonten = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[43].ToString()); // StammUnterkonten - steht in der 44. Spalte
                                        if (!spezifischeBerechtigungen.StammUnterkonten) {
                                            Chk_Auto_Unterkonten.Enabled = false;
                                            Chk_Auto_Unterkonten.Checked = false;
                                        } else {
                                            Chk_Auto_Unterkonten.Enabled = true;
                                            Chk_Auto_Unterkonten.Checked = faktoren.Chk_Auto_Unterkonten;
                                        }

                                        // Steuern
                                        spezifischeBerechtigungen.SteuerSL = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[44].ToString()); // SteuerSL - steht in der 45. Spalte
                                        if (!spezifischeBerechtigungen.SteuerSL) {
                                            Chk_Auto_SslZkd.Enabled = false;
                                            Chk_Auto_SslZkd.Checked = false;
                                        } else {
                                            Chk_Auto_SslZkd.Enabled = true;
                                            Chk_Auto_SslZkd.Checked = faktoren.Chk_Auto_SslZkd;
                                        }

                                        // Columns 45 to 48 are parsed and stored only on the local
                                        // object. No checkbox is set from them here.
                                        spezifischeBerechtigungen.WkBBS = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[45].ToString()); // WkBBS - steht in der 46. Spalte
                                        spezifischeBerechtigungen.Wirtschaftsjahre = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[46].ToString()); // Wirtschaftsjahre - steht in der 47. Spalte
                                        spezifischeBerechtigungen.WkDatenbank = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[47].ToString()); // WkDatenbank - steht in der 48. Spalte
                                        spezifischeBerechtigungen.Zahlungskonditionen = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[48].ToString()); // Zahlungskonditionen - steht in der 49. Spalte

                                        // Column 49 is parsed only with the Elster license.
                                        // Without it Chk_Tax_Elster keeps whatever state it had
                                        // before this method ran.
                                        if(TelroVo.DataCube.Parameter.Statics.Datacube_Lizenz_Elster) {
                                            spezifischeBerechtigungen.TaxElster = System.Convert.ToBoolean(SqlDataRowUL_BBS.ItemArray[49].ToString()); // TaxElster - steht in der 50. Spalte
                                            if (!spezifischeBerechtigungen.TaxElster) {
                                                Chk_Tax_Elster.Enabled = false;
                                                Chk_Tax_Elster.Checked = false;
                                            } else {
                                                Chk_Tax_Elster.Enabled = true;
                                                Chk_Tax_Elster.Checked = faktoren.Chk_Lohn_Krankenkassen;
                                            }
                                        }
                                    }
                                }
                            } else {
                                if (SqlDsUL_BBS.Tables[0].Rows.Count == 0) {
                                    // This shows only a hint and changes no control, so the
                                    // checkboxes keep the states from the designer or an earlier
                                    // call.
                                    _ = System.Windows.Forms.MessageBox.Show("Der User ist nicht in der DataCube-Datenbank angelegt.", "Nur ein Hinweis");
                                } else {
                                    Set_Controls();
                                }
                            }
                        }
                    } catch (System.Exception ex) {
                        // Any exception from opening, filling or converting ends the permission
                        // pass where it occurred. Controls handled before that point keep their
                        // new states, and Check_Action below still runs because the exception is
                        // caught here.
                        _ = System.Windows.Forms.MessageBox.Show(ex.Message, "SQL_BBS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                } else {
                    // In this branch only connectivity is checked; no checkbox or faktoren value
                    // is changed.
                    try {
                        if (sqlConnection.State != System.Data.ConnectionState.Open) {
                            sqlConnection.Open();
                        }

                        // This compares the lower-cased state name with "open" as a second check
                        // after Open, and warns if the connection is not open.
                        if (sqlConnection.State.ToString().ToLower() != "open") {
                            _ = System.Windows.Forms.MessageBox.Show("Es konnte keine Verbindung zur Datenbank des Servers hergestellt werden.", "Benutzer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    } catch (System.Exception err) {
                        _ = System.Windows.Forms.MessageBox.Show(err.Message, "Benutzerwechsel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                // Runs after either branch, including after a caught exception, while the
                // connection is still inside its using scope.
                Check_Action();
            }
        }

        /// <summary>
        /// Statistik_Clear runs first, then the second and third status labels are blanked.
        /// UiHelper.Aktualisieren is called after both, so it runs on the emptied state.
        /// </summary>
        protected void SQL_NeuesDashboard() {
            Statistik_Clear();

            Ts_Status_Lbl_2.Text = string.Empty;
            Ts_Status_Lbl_3.Text = string.Empty;

            // Aktualisieren der Anzeige
            UiHelper.Aktualisieren();
        }

        /// <summary>
        /// Returns true when the "Alle" radio is checked, when any row holds a range with different
        /// bounds, or when more than one filled row exists. For example, a single row (1000, empty)
        /// gives false, (1000, 1005) gives true, and rows (1000) and (2000) give true through the
        /// count.
        /// </summary>
        private bool DetermineMultiMandant() {
            // "Alle Mandanten"-Radio ist aktiv
            bool hatMehrereMandanten = Opt_Automatik_Mandanten_Alle.Checked;

            // Falls nicht explizit "Alle" gewählt ist, prüfen wir die Auswahl
            int ausgewaehlteMandanten = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in dgv_WK_Mandanten_VonBis.Rows) {
                // The grid's new-entry row and rows with an empty first cell are skipped. A first
                // cell that is not an integer still counts toward the total, but no range check is
                // made for it.
                if (!row.IsNewRow && row.Cells[0].Value != null)
                {
                    ausgewaehlteMandanten++;

                    // Prüfen ob von != bis (Mandantenbereich)
                    if (int.TryParse(row.Cells[0].Value.ToString(), out int von)) {
                        // A missing or non-numeric second cell makes bis equal to von, so a row
                        // with only a start number counts as a single Mandant.
                        if (!int.TryParse(row.Cells[1].Value?.ToString() ?? string.Empty, out int bis)) {
                            bis = von;
                        }

                        // A range such as 1000 to 1000 is one Mandant; only different bounds mark
                        // the selection as multiple.
                        if (von != bis) {
                            hatMehrereMandanten = true;
                        }
                    }
                }
            }

            // Mehr als ein Mandant ausgewählt?
            if (ausgewaehlteMandanten > 1) {
                // Two or more filled rows count as multiple even when every row has equal bounds.
                hatMehrereMandanten = true;
            }

            return hatMehrereMandanten;
        }

        // Liest die Nummer des Einzelmandanten aus dem DataGridView
        private int DetermineCurrentSingleMandantNr() {
            // 0 means that no Mandant has been found yet. The loop takes the first row whose first
            // cell parses to a positive integer and ignores every later row.
            int aktuelleMandantNr = 0;

            // Zeilen der Mandanten-Tabelle direkt aus dem DGV lesen
            foreach (System.Windows.Forms.DataGridViewRow row in dgv_WK_Mandanten_VonBis.Rows) {
                if (row.Cells[0].Value != null &&
                     int.TryParse(row.Cells[0].Value.ToString(), out int mni) &&
                     mni > 0) {
                    // Nur einen Eintrag übernehmen (Einzelmandant)
                    aktuelleMandantNr = mni;
                    break;
                }
            }

            // Fallback, falls keine Zeile vorhanden ist oder Wert 0 ist
            if (aktuelleMandantNr <= 0) {
                // Used when no row gives a positive number. faktoren.MandantNummer wins if it is
                // positive; otherwise the first active Mandant of factory_WK is used. If
                // factory_WK or its list is null, the lifted comparison null > 0 is false, so the
                // result is 0. Example: MandantNummer 0 with active list [4711, 4712] gives 4711.
                aktuelleMandantNr = faktoren.MandantNummer > 0
                    ? faktoren.MandantNummer
                    : factory_WK?.List_Mandanten_Aktive?.Count > 0
                        ? factory_WK.List_Mandanten_Aktive[0]
                        : 0;
            }

            // A 0 result means neither the grid, faktoren nor the active list supplied a Mandant
            // number.
            return aktuelleMandantNr;
        }

        // Zugriffsabsicherung für neue Tabs
        private bool ControllingTabBereit => TelroVo.DataCube.Parameter.Statics.ShowControllingRC && _controllingFaktoren != null;

        // AlleKanzleien - Eintrag im Pulldown für alle Kanzleien
        public static readonly string AlleKanzleien = "ALLE KANZLEIEN";

        #region IPS und AP-Zuordnung

        // IPS-Zuordnungen - bewusst fest
        // IPS: 1 IST, 2 PLAN, 3 Planfortschreibung, 34 Prognose negativ,   35 Prognose positiv
        private static readonly System.Collections.Generic.List<IpsItem> _ipsItems = new System.Collections.Generic.List<IpsItem>
        {
            new IpsItem(1, "IST"),
            new IpsItem(2, "PLAN"),
            new IpsItem(3, "Planfortschreibung"),
            new IpsItem(34, "Negative Prognose"),
            new IpsItem(35, "Positive Prognose")
        };

        // Maximal 30 APn gleichzeitig zulässig
        private static readonly System.Collections.Generic.List<ApItem> _apItemsFallback = new System.Collections.Generic.List<ApItem>();

        /// <summary>
        /// Fills the shared fallback list once per process with 30 items. Each item gets Sort 3 + i
        /// as its first constructor argument, i as its number and "AP" + i as its label.
        /// </summary>
        static FormMain() {
            // AP-Zuordnungen: Wert 1-30 (Sort: 4-33)
            for (int i = 1; i <= 30; i++) {
                // For i = 1 the Sort is 4 and for i = 30 it is 33. The AP entries therefore fall
                // between IPS Sorts 1–3 and 34–35, and BuildEffectiveApItems uses the same 3 +
                // number rule for live entries.
                _apItemsFallback.Add(new ApItem(3 + i, i, string.Format("AP{0}", i)));
            }
        }

        /// <summary>
        /// Creates the two labels and two NumericUpDowns for the multi-Mandant year counts, all
        /// hidden, with values limited to 1–10. ConfigureJahreControls dereferences these fields,
        /// so this method must have run before it.
        /// </summary>
        private void EnsureLetzteWjsControls() {
            // Only _nudLetzteWjs is checked, because all four controls are created and assigned
            // together in this method. A second call therefore adds nothing.
            if (_nudLetzteWjs != null) { return; }
            _lblLetzteWjs = new System.Windows.Forms.Label {
                AutoSize = true,
                Location = new System.Drawing.Point(10, 23),
                Name = "lblLetzteWjs",
                Text = "Anzahl letzte WJs:",
                Visible = false
            };
            _nudLetzteWjs = new System.Windows.Forms.NumericUpDown {
                Location = new System.Drawing.Point(15, 42),
                Maximum = 10,
                Minimum = 1,
                Name = "nudLetzteWjs",
                Size = new System.Drawing.Size(80, 20),
                TextAlign = System.Windows.Forms.HorizontalAlignment.Right,
                Visible = false
            };
            _lblLetztePlanjahre = new System.Windows.Forms.Label {
                AutoSize = true,
                Location = new System.Drawing.Point(10, 74),
                Name = "lblLetztePlanjahre",
                Text = "Anzahl Planjahre:",
                Visible = false
            };
            _nudLetztePlanjahre = new System.Windows.Forms.NumericUpDown {
                Location = new System.Drawing.Point(15, 93),
                Maximum = 10,
                Minimum = 1,
                Name = "nudLetztePlanjahre",
                Size = new System.Drawing.Size(80, 20),
                TextAlign = System.Windows.Forms.HorizontalAlignment.Right,
                Visible = false
            };
            // Adding the controls to grpPlanjahre places them next to clbPlanjahre.
            // ConfigureJahreControls decides which of the two sets is visible.
            grpPlanjahre.Controls.Add(_lblLetzteWjs);
            grpPlanjahre.Controls.Add(_nudLetzteWjs);
            grpPlanjahre.Controls.Add(_lblLetztePlanjahre);
            grpPlanjahre.Controls.Add(_nudLetztePlanjahre);
        }

        /// <summary>
        /// Multi-Mandant mode hides chkAlleJahre and the clbPlanjahre checklist and shows the two
        /// count fields; single mode does the opposite. Only in multi mode are the count values
        /// loaded from _controllingFaktoren.
        /// </summary>
        private void ConfigureJahreControls() {
            bool multi = _multiMandantControllingFilter;
            // Einzelpicker vs. Zahlenfelder
            chkAlleJahre.Visible = !multi;
            clbPlanjahre.Visible = !multi;
            _lblLetzteWjs.Visible = multi;
            _nudLetzteWjs.Visible = multi;
            _lblLetztePlanjahre.Visible = multi;
            _nudLetztePlanjahre.Visible = multi;

            // Werte für Zahlenfelder aus Faktoren übernehmen
            if (multi) {
                // A stored count of 0 or less means unset and becomes 3. The value is then clamped
                // to the control's range, because NumericUpDown throws ArgumentOutOfRangeException
                // for values outside Minimum and Maximum. Example: a stored 0 gives 3, and a
                // stored 15 gives 10.
                int wjs = _controllingFaktoren.Controlling_LetzteWjsAnzahl > 0 ? _controllingFaktoren.Controlling_LetzteWjsAnzahl : 3;
                decimal maxWjs = _nudLetzteWjs.Maximum;
                decimal minWjs = _nudLetzteWjs.Minimum;
                decimal valWjs = System.Math.Min(maxWjs, System.Math.Max(minWjs, wjs));
                _nudLetzteWjs.Value = valWjs;


                // The number of plan years follows the same rule: default 3, then clamped to 1–10.
                int plan = _controllingFaktoren.Controlling_LetztePlanjahreAnzahl > 0 ? _controllingFaktoren.Controlling_LetztePlanjahreAnzahl : 3;
                decimal maxPlan = _nudLetztePlanjahre.Maximum;
                decimal minPlan = _nudLetztePlanjahre.Minimum;
                decimal valPlan = System.Math.Min(maxPlan, System.Math.Max(minPlan, plan));
                _nudLetztePlanjahre.Value = valPlan;
            }
        }

        /// <summary>
        /// Rebuilds _effectiveApItems from nothing on each call. Live AP data is used only in
        /// single-Mandant mode when it holds entries; otherwise the 30 fixed fallback items are
        /// taken.
        /// </summary>
        private void BuildEffectiveApItems() {
            _effectiveApItems = new System.Collections.Generic.List<ApItem>();

            // Live-AP verwenden, wenn vorhanden und die Ansicht ist nicht multimandantenfähig
            if (!_multiMandantControllingFilter && _liveApData != null && _liveApData.Count > 0) {
                foreach (System.Tuple<int, string> ap in _liveApData) //(int Aplaufnr, string Apname)
                {
                    // Entries with number 0 are skipped, so only AP numbers from live data reach
                    // the list.
                    if (ap.Item1 == 0) { continue; } // nur Aplaufnr -> AP1..AP30

                    // Vorhandene Bezeichnung möglichst sprechend anzeigen AP1..AP30 mit Name
                    string label = string.IsNullOrWhiteSpace(ap.Item2)
                        ? string.Format("AP{0}", ap.Item1)
                        : string.Format("AP{0} - {1}", ap.Item1, ap.Item2);

                    // Example: (7, "Test") gives the label "AP7 - Test" with Sort 10, and (5,
                    // blank) gives "AP5" with Sort 8. These are the same Sorts the fallback list
                    // uses for those numbers.
                    _effectiveApItems.Add(new ApItem(3 + ap.Item1, ap.Item1, label));
                }
            } else {
                // Fallback: feste AP1..AP30
                _effectiveApItems.AddRange(_apItemsFallback);
            }
        }

        /// <summary>
        /// Switches the controlling tab to another Faktoren object. The cached year displays and AP
        /// data are cleared so nothing loaded for the previous object is reused, which makes
        /// BuildEffectiveApItems fall back to AP1–AP30 until live AP data is set again.
        /// </summary>
        private void RebindFaktoren(TelroVo.DataCube.Parameter.Faktoren faktoren) {
            _controllingFaktoren = faktoren;
            _liveWjDisplays = null;
            _liveApData = null;
            LoadFromFaktoren();
        }

        /// <summary>
        /// Fills every controlling control from _controllingFaktoren. UpdateControlsState runs
        /// after the finally block, so it is skipped if loading throws.
        /// </summary>
        private void LoadFromFaktoren() {
            // _controllingLoading stays true while controls are filled and is cleared in the
            // finally block even when an exception escapes.
            _controllingLoading = true;
            try {
                int variante = _controllingFaktoren.Controlling_Variante;
                // A negative Controlling_Variante means no stored choice. Any Statics.SME value
                // other than false then selects 1 (rdoSME); everything else selects rdoTAX.
                if (variante < 0) {
                    variante = TelroVo.DataCube.Parameter.Statics.SME != false ? 1 : 0;
                }

                if (variante == 1) {
                    rdoSME.Checked = true;
                } else {
                    rdoTAX.Checked = true;
                }

                chkKost1.Checked = _controllingFaktoren.Controlling_Kost1;
                chkKost2.Checked = _controllingFaktoren.Controlling_Kost2;

                // Bereinige IPS-Auswahl: entferne gespeicherte Sort-Werte, die in der aktuellen IPS-Liste fehlen.
                if (_controllingFaktoren.Controlling_IpsAuswahl != null) {
                    // This changes the stored list in the Faktoren object itself. For example, [1,
                    // 7, 35] becomes [1, 35], because only Sorts 1, 2, 3, 34 and 35 exist in
                    // _ipsItems.
                    _ = _controllingFaktoren.Controlling_IpsAuswahl.RemoveAll(s => !_ipsItems.Exists(i => i.Sort == s));
                }

                clbIps.Items.Clear();
                foreach (IpsItem item in _ipsItems) {
                    // An item is checked when the all-IPS flag is set or the stored list contains
                    // its Sort. With the flag off and an empty or null list, only IST (Sort 1) is
                    // checked, so at least one IPS is always selected.
                    bool fallback = !_controllingFaktoren.Controlling_AlleIps &&
                                    (_controllingFaktoren.Controlling_IpsAuswahl == null ||
                                     _controllingFaktoren.Controlling_IpsAuswahl.Count == 0);
                    bool isChecked = _controllingFaktoren.Controlling_AlleIps ||
                                     (_controllingFaktoren.Controlling_IpsAuswahl != null &&
                                      _controllingFaktoren.Controlling_IpsAuswahl.Contains(item.Sort)) ||
                                     (fallback && item.Sort == 1);

                    _ = clbIps.Items.Add(item, isChecked);
                }

                // chkAlleIps is set from the filled checklist rather than copied from
                // Controlling_AlleIps.
                bool allIpsChecked = AllItemsChecked(clbIps);
                chkAlleIps.Checked = allIpsChecked;
                clbIps.Enabled = true; // Der Filter darf auch für die alle-IPS-Variante überschrieben/verändert werden

                // Years are loaded first, then the year controls are switched and filled, then the
                // AP list is rebuilt. ConfigureJahreControls needs EnsureLetzteWjsControls to have
                // created its fields.
                LoadWirtschaftsjahre();
                ConfigureJahreControls();
                RebuildAlternativplaene();
                // The box can be checked only when _andereProjekteIgnorierenFreigeschaltet is set.
                // It is then checked if ShowControllingRC is set or the stored flag is true.
                chkAndereProjekteIgnorieren.Checked = _andereProjekteIgnorierenFreigeschaltet &&
                                                      (TelroVo.DataCube.Parameter.Statics.ShowControllingRC ||
                                                       _controllingFaktoren.Controlling_AndereProjekteIgnorieren);
            } finally {
                _controllingLoading = false;
            }

            UpdateControlsState();
        }

        #endregion
    }
}
