/*
 * Adapts the main form to the selected SQL Server database and opens the tool dialogs that work
 * against it. SQL_BBS builds a connection from the server, database, user and password fields and
 * asks Sql_Helper whether the login is sysadmin. A sysadmin gets every export checkbox enabled,
 * limited only by the licence flags; any other login has its row read from WkBBS, and each
 * checkbox is enabled per stored permission, with its checked state restored from the Faktoren
 * settings. The SqlSysadmin result stored there is reused by Form_Datencheck, Form_Options and
 * Form_BBS_Login when they open their dialogs. SQL_NeuesDashboard resets grids, tabs and status
 * labels, and the remaining methods wrap modal dialogs in message-box and log error handling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Security.Policy;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.SBS;
using TelroVo.DataCube.WkSoftware;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using Timer = System.Windows.Forms.Timer;

namespace TelroVo.DataCube
{
	public partial class FormMain : Form
	{
		private void SQL_BBS()
		{
			// Without a selected database there is nothing to connect to, so the checkboxes keep
			// their current states and Check_Action is not reached either.
			if (string.IsNullOrEmpty(this.Ts_Main_Txt_SqlDB.Text))
			{
				return;
			}
			// A new Faktoren is built from the current one; every checked state restored in the
			// permission loop is read from this instance.
			this.faktoren = new Faktoren(this.faktoren);
			string text = this.Txt_Sql_Server.Text;
			string text2 = this.Ts_Main_Txt_SqlDB.Text;
			string text3 = this.Ts_Sql_User.Text;
			string sqlUserPassword = this.SqlUserPassword;
			// Determined before the connection below is opened, so the sysadmin flag is updated
			// even when the licence branch is skipped or opening the connection fails.
			this.SqlSysadmin = Sql_Helper.IsSysAdmin(text, text2, text3, sqlUserPassword);
			SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
			connectionStringBuilder.DataSource = text;
			connectionStringBuilder.InitialCatalog = text2;
			connectionStringBuilder.UserID = text3;
			// A null password is passed to the builder as an empty string.
			connectionStringBuilder.Password = sqlUserPassword ?? string.Empty;
			// The connection is disposed in the finally block of whichever branch runs.
			SqlConnection sqlConnection = new SqlConnection(connectionStringBuilder.ConnectionString);
			// With the BBS licence the checkboxes are configured per login; without it the
			// connection is only opened as a reachability test.
			if (Statics.Datacube_Lizenz_BBS_Entry)
			{
				try
				{
					if (sqlConnection.State != ConnectionState.Open)
					{
						sqlConnection.Open();
					}
					// A sysadmin gets the checkboxes enabled without any lookup in WkBBS; only the
					// licence flags narrow this, and Checked states are left untouched in this
					// branch.
					if (this.SqlSysadmin)
					{
						this.Chk_Auto_Debitoren.Enabled = true;
						this.Chk_Auto_Kreditoren.Enabled = true;
						this.Chk_Auto_Sachkonten.Enabled = true;
						this.Chk_Auto_Unterkonten.Enabled = true;
						this.Chk_Auto_SslZkd.Enabled = true;
						this.Chk_Auto_Kblatt_Debitoren.Enabled = true;
						this.Chk_Auto_Kblatt_Kreditoren.Enabled = true;
						this.Chk_Auto_Kblatt_Sachkonten.Enabled = true;
						this.Chk_Auto_Salden_Debitoren.Enabled = true;
						this.Chk_Auto_Salden_Kreditoren.Enabled = true;
						this.Chk_Auto_Salden_Sachkonten.Enabled = true;
						this.Chk_Auto_Op_Debitoren.Enabled = true;
						this.Chk_Auto_Op_Kreditoren.Enabled = true;
						this.Chk_Auto_Ausgez_Debitoren.Enabled = true;
						this.Chk_Auto_Ausgez_Kreditoren.Enabled = true;
						this.Chk_Auto_Kanzlei.Enabled = true;
						this.Chk_Auto_Kost1.Enabled = true;
						this.Chk_Auto_Kost2.Enabled = true;
						// Each licence flag switches its group on or off directly, so an
						// unlicensed module stays disabled even for a sysadmin.
						if (Statics.Datacube_Lizenz_Fibu)
						{
							this.Chk_BilanzGuv.Enabled = true;
						}
						else
						{
							this.Chk_BilanzGuv.Enabled = false;
						}
						if (Statics.Datacube_Lizenz_Elster)
						{
							this.Chk_Tax_Elster.Enabled = true;
						}
						else
						{
							this.Chk_Tax_Elster.Enabled = false;
						}
						if (Statics.Datacube_Lizenz_Controlling)
						{
							this.Chk_Kost1_Bewegungen.Enabled = true;
							this.Chk_Kost2_Bewegungen.Enabled = true;
						}
						else
						{
							this.Chk_Kost1_Bewegungen.Enabled = false;
							this.Chk_Kost2_Bewegungen.Enabled = false;
						}
						// Personnel master data depends on IsDorrinex rather than on a licence
						// flag.
						this.Chk_Lohn_Personalstamm.Enabled = this.IsDorrinex;
						if (Statics.Datacube_Lizenz_Lohn)
						{
							this.Chk_Lohn_Krankenkassen.Enabled = true;
							this.Chk_Lohn_Lohnarten.Enabled = true;
							this.Chk_Lohn_Lohnkonten.Enabled = true;
							this.Chk_Lohn_Lohnbewegungen.Enabled = true;
							this.Chk_Lohn_Lohnstatus.Enabled = true;
							this.Grp_Lohnbewegungen.Enabled = true;
						}
						else
						{
							this.Chk_Lohn_Krankenkassen.Enabled = false;
							this.Chk_Lohn_Lohnarten.Enabled = false;
							this.Chk_Lohn_Lohnkonten.Enabled = false;
							this.Chk_Lohn_Lohnbewegungen.Enabled = false;
							this.Chk_Lohn_Lohnstatus.Enabled = false;
							this.Grp_Lohnbewegungen.Enabled = false;
						}
					}
					else
					{
						// Rows are filtered on the server by Sql_Login; the parameter keeps the
						// user name out of the SQL text.
						SqlDataAdapter sqlDataAdapter = new SqlDataAdapter("select * from WkBBS where Sql_Login = @Sql_Login", sqlConnection);
						sqlDataAdapter.SelectCommand.Parameters.AddWithValue("@Sql_Login", this.Ts_Sql_User.Text);
						new SqlCommandBuilder(sqlDataAdapter);
						DataSet dataSet = new DataSet();
						sqlDataAdapter.Fill(dataSet);
						// No matching row means the login has no permission record; a hint is
						// shown and the checkboxes keep whatever states they had before.
						if (dataSet.Tables[0].Rows.Count > 0)
						{
							// Each row is checked again in C# with an ordinal, case-sensitive
							// comparison, so a row whose stored name differs only in letter case
							// is skipped. When several rows pass, the last one processed decides
							// the checkbox states.
							foreach (DataRow dataRow in dataSet.Tables[0].Rows)
							{
								Bbs bbs = new Bbs();
								// Columns are read by position from select *, so the WkBBS column
								// order must match these indices; a reordered table would map
								// flags onto the wrong checkboxes.
								bbs.Sql_Login = dataRow.ItemArray[5].ToString();
								if (!bbs.Sql_Login.Equals(this.Ts_Sql_User.Text))
								{
									continue;
								}
								bbs.srvrolemember = dataRow.ItemArray[7].ToString();
								// Convert.ToBoolean on a string accepts only "True" or "False" in
								// any letter case; a DBNull yields an empty string and throws
								// FormatException, which stops the loop and ends in the catch
								// below.
								bbs.AusgeziffertePostenDebitoren = Convert.ToBoolean(dataRow.ItemArray[8].ToString());
								// Same pattern for every permission: a denied flag disables and
								// unchecks the box, a granted flag enables it and restores the
								// checked state saved in faktoren.
								if (!bbs.AusgeziffertePostenDebitoren)
								{
									this.Chk_Auto_Ausgez_Debitoren.Enabled = false;
									this.Chk_Auto_Ausgez_Debitoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Ausgez_Debitoren.Enabled = true;
									this.Chk_Auto_Ausgez_Debitoren.Checked = this.faktoren.Chk_Auto_Ausgez_Debitoren;
								}
								bbs.AusgeziffertePostenKreditoren = Convert.ToBoolean(dataRow.ItemArray[9].ToString());
								if (!bbs.AusgeziffertePostenKreditoren)
								{
									this.Chk_Auto_Ausgez_Kreditoren.Enabled = false;
									this.Chk_Auto_Ausgez_Kreditoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Ausgez_Kreditoren.Enabled = true;
									this.Chk_Auto_Ausgez_Kreditoren.Checked = this.faktoren.Chk_Auto_Ausgez_Kreditoren;
								}
								// The stored permission only counts when the Fibu licence is
								// present; without it the column is not read and the box is forced
								// off and unchecked.
								if (Statics.Datacube_Lizenz_Fibu)
								{
									bbs.BilanzGuv = Convert.ToBoolean(dataRow.ItemArray[10].ToString());
									if (!bbs.BilanzGuv)
									{
										this.Chk_BilanzGuv.Enabled = false;
										this.Chk_BilanzGuv.Checked = false;
									}
									else
									{
										this.Chk_BilanzGuv.Enabled = true;
										this.Chk_BilanzGuv.Checked = this.faktoren.Chk_BilanzGuv;
									}
								}
								else
								{
									this.Chk_BilanzGuv.Enabled = false;
									this.Chk_BilanzGuv.Checked = false;
								}
								bbs.FreieFelderMandant = Convert.ToBoolean(dataRow.ItemArray[11].ToString());
								if (!bbs.FreieFelderMandant)
								{
									this.Chk_Auto_Kanzlei.Enabled = false;
									this.Chk_Auto_Kanzlei.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kanzlei.Enabled = true;
									this.Chk_Auto_Kanzlei.Checked = this.faktoren.Chk_Auto_Kanzlei;
								}
								bbs.KontenblattDebitoren = Convert.ToBoolean(dataRow.ItemArray[18].ToString());
								if (!bbs.KontenblattDebitoren)
								{
									this.Chk_Auto_Kblatt_Debitoren.Enabled = false;
									this.Chk_Auto_Kblatt_Debitoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kblatt_Debitoren.Enabled = true;
									this.Chk_Auto_Kblatt_Debitoren.Checked = this.faktoren.Chk_Auto_Kblatt_Debitoren;
								}
								bbs.KontenblattKreditoren = Convert.ToBoolean(dataRow.ItemArray[19].ToString());
								if (!bbs.KontenblattKreditoren)
								{
									this.Chk_Auto_Kblatt_Kreditoren.Enabled = false;
									this.Chk_Auto_Kblatt_Kreditoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kblatt_Kreditoren.Enabled = true;
									this.Chk_Auto_Kblatt_Kreditoren.Checked = this.faktoren.Chk_Auto_Kblatt_Kreditoren;
								}
								bbs.KontenblattSachkonten = Convert.ToBoolean(dataRow.ItemArray[20].ToString());
								if (!bbs.KontenblattSachkonten)
								{
									this.Chk_Auto_Kblatt_Sachkonten.Enabled = false;
									this.Chk_Auto_Kblatt_Sachkonten.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kblatt_Sachkonten.Enabled = true;
									this.Chk_Auto_Kblatt_Sachkonten.Checked = this.faktoren.Chk_Auto_Kblatt_Sachkonten;
								}
								// The Controlling licence is not consulted for a login read from
								// WkBBS, so the stored permission alone enables or disables the
								// two cost-centre movement boxes.
								bbs.Kost1Bewegung = Convert.ToBoolean(dataRow.ItemArray[21].ToString());
								if (!bbs.Kost1Bewegung)
								{
									this.Chk_Kost1_Bewegungen.Enabled = false;
									this.Chk_Kost1_Bewegungen.Checked = false;
								}
								else
								{
									this.Chk_Kost1_Bewegungen.Enabled = true;
									this.Chk_Kost1_Bewegungen.Checked = this.faktoren.Chk_Kost1_Bewegungen;
								}
								// Kost1Plan and Kost2Plan are stored on bbs but drive no checkbox
								// in this method.
								bbs.Kost1Plan = Convert.ToBoolean(dataRow.ItemArray[22].ToString());
								bbs.Kost2Bewegung = Convert.ToBoolean(dataRow.ItemArray[23].ToString());
								if (!bbs.Kost2Bewegung)
								{
									this.Chk_Kost2_Bewegungen.Enabled = false;
									this.Chk_Kost2_Bewegungen.Checked = false;
								}
								else
								{
									this.Chk_Kost2_Bewegungen.Enabled = true;
									this.Chk_Kost2_Bewegungen.Checked = this.faktoren.Chk_Kost2_Bewegungen;
								}
								bbs.Kost2Plan = Convert.ToBoolean(dataRow.ItemArray[24].ToString());
								// Without the Lohn licence the five payroll columns are not read
								// and all five payroll boxes are forced off and unchecked.
								if (Statics.Datacube_Lizenz_Lohn)
								{
									bbs.LohnBewegungen = Convert.ToBoolean(dataRow.ItemArray[25].ToString());
									if (!bbs.LohnBewegungen)
									{
										this.Chk_Lohn_Lohnbewegungen.Enabled = false;
										this.Chk_Lohn_Lohnbewegungen.Checked = false;
									}
									else
									{
										this.Chk_Lohn_Lohnbewegungen.Enabled = true;
										this.Chk_Lohn_Lohnbewegungen.Checked = this.faktoren.Chk_Lohn_Lohnbewegung;
									}
									bbs.LohnKonten = Convert.ToBoolean(dataRow.ItemArray[26].ToString());
									if (!bbs.LohnKonten)
									{
										this.Chk_Lohn_Lohnkonten.Enabled = false;
										this.Chk_Lohn_Lohnkonten.Checked = false;
									}
									else
									{
										this.Chk_Lohn_Lohnkonten.Enabled = true;
										this.Chk_Lohn_Lohnkonten.Checked = this.faktoren.Chk_Lohn_Lohnkonten;
									}
									bbs.LohnKrankenkassen = Convert.ToBoolean(dataRow.ItemArray[27].ToString());
									if (!bbs.LohnKrankenkassen)
									{
										this.Chk_Lohn_Krankenkassen.Enabled = false;
										this.Chk_Lohn_Krankenkassen.Checked = false;
									}
									else
									{
										this.Chk_Lohn_Krankenkassen.Enabled = true;
										this.Chk_Lohn_Krankenkassen.Checked = this.faktoren.Chk_Lohn_Krankenkassen;
									}
									bbs.LohnLohnarten = Convert.ToBoolean(dataRow.ItemArray[28].ToString());
									if (!bbs.LohnLohnarten)
									{
										this.Chk_Lohn_Lohnarten.Enabled = false;
										this.Chk_Lohn_Lohnarten.Checked = false;
									}
									else
									{
										this.Chk_Lohn_Lohnarten.Enabled = true;
										this.Chk_Lohn_Lohnarten.Checked = this.faktoren.Chk_Lohn_Lohnarten;
									}
									bbs.LohnStatus = Convert.ToBoolean(dataRow.ItemArray[29].ToString());
									if (!bbs.LohnStatus)
									{
										this.Chk_Lohn_Lohnstatus.Enabled = false;
										this.Chk_Lohn_Lohnstatus.Checked = false;
									}
									else
									{
										this.Chk_Lohn_Lohnstatus.Enabled = true;
										this.Chk_Lohn_Lohnstatus.Checked = this.faktoren.Chk_Lohn_LohnStatus;
									}
								}
								else
								{
									this.Chk_Lohn_Lohnbewegungen.Enabled = false;
									this.Chk_Lohn_Lohnbewegungen.Checked = false;
									this.Chk_Lohn_Lohnkonten.Enabled = false;
									this.Chk_Lohn_Lohnkonten.Checked = false;
									this.Chk_Lohn_Krankenkassen.Enabled = false;
									this.Chk_Lohn_Krankenkassen.Checked = false;
									this.Chk_Lohn_Lohnarten.Enabled = false;
									this.Chk_Lohn_Lohnarten.Checked = false;
									this.Chk_Lohn_Lohnstatus.Enabled = false;
									this.Chk_Lohn_Lohnstatus.Checked = false;
								}
								bbs.OffenePostenDebitoren = Convert.ToBoolean(dataRow.ItemArray[30].ToString());
								if (!bbs.OffenePostenDebitoren)
								{
									this.Chk_Auto_Op_Debitoren.Enabled = false;
									this.Chk_Auto_Op_Debitoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Op_Debitoren.Enabled = true;
									this.Chk_Auto_Op_Debitoren.Checked = this.faktoren.Chk_Auto_Op_Debitoren;
								}
								bbs.OffenePostenKreditoren = Convert.ToBoolean(dataRow.ItemArray[31].ToString());
								if (!bbs.OffenePostenKreditoren)
								{
									this.Chk_Auto_Op_Kreditoren.Enabled = false;
									this.Chk_Auto_Op_Kreditoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Op_Kreditoren.Enabled = true;
									this.Chk_Auto_Op_Kreditoren.Checked = this.faktoren.Chk_Auto_Op_Kreditoren;
								}
								// Protocol is read and kept on bbs only; no control depends on it
								// here.
								bbs.Protocol = Convert.ToBoolean(dataRow.ItemArray[32].ToString());
								bbs.SaldenDebitoren = Convert.ToBoolean(dataRow.ItemArray[33].ToString());
								if (!bbs.SaldenDebitoren)
								{
									this.Chk_Auto_Salden_Debitoren.Enabled = false;
									this.Chk_Auto_Salden_Debitoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Salden_Debitoren.Enabled = true;
									this.Chk_Auto_Salden_Debitoren.Checked = this.faktoren.Chk_Auto_Salden_Debitoren;
								}
								bbs.SaldenKreditoren = Convert.ToBoolean(dataRow.ItemArray[34].ToString());
								if (!bbs.SaldenKreditoren)
								{
									this.Chk_Auto_Salden_Kreditoren.Enabled = false;
									this.Chk_Auto_Salden_Kreditoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Salden_Kreditoren.Enabled = true;
									this.Chk_Auto_Salden_Kreditoren.Checked = this.faktoren.Chk_Auto_Salden_Kreditoren;
								}
								bbs.SaldenSachkonten = Convert.ToBoolean(dataRow.ItemArray[35].ToString());
								if (!bbs.SaldenSachkonten)
								{
									this.Chk_Auto_Salden_Sachkonten.Enabled = false;
									this.Chk_Auto_Salden_Sachkonten.Checked = false;
								}
								else
								{
									this.Chk_Auto_Salden_Sachkonten.Enabled = true;
									this.Chk_Auto_Salden_Sachkonten.Checked = this.faktoren.Chk_Auto_Salden_Sachkonten;
								}
								bbs.StammDebitoren = Convert.ToBoolean(dataRow.ItemArray[36].ToString());
								if (!bbs.StammDebitoren)
								{
									this.Chk_Auto_Debitoren.Enabled = false;
									this.Chk_Auto_Debitoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Debitoren.Enabled = true;
									this.Chk_Auto_Debitoren.Checked = this.faktoren.Chk_Auto_Debitoren;
								}
								bbs.StammKost1 = Convert.ToBoolean(dataRow.ItemArray[37].ToString());
								if (!bbs.StammKost1)
								{
									this.Chk_Auto_Kost1.Enabled = false;
									this.Chk_Auto_Kost1.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kost1.Enabled = true;
									this.Chk_Auto_Kost1.Checked = this.faktoren.Chk_Auto_Kost1;
								}
								bbs.StammKost2 = Convert.ToBoolean(dataRow.ItemArray[38].ToString());
								if (!bbs.StammKost2)
								{
									this.Chk_Auto_Kost2.Enabled = false;
									this.Chk_Auto_Kost2.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kost2.Enabled = true;
									this.Chk_Auto_Kost2.Checked = this.faktoren.Chk_Auto_Kost2;
								}
								bbs.StammKreditoren = Convert.ToBoolean(dataRow.ItemArray[39].ToString());
								if (!bbs.StammKreditoren)
								{
									this.Chk_Auto_Kreditoren.Enabled = false;
									this.Chk_Auto_Kreditoren.Checked = false;
								}
								else
								{
									this.Chk_Auto_Kreditoren.Enabled = true;
									this.Chk_Auto_Kreditoren.Checked = this.faktoren.Chk_Auto_Kreditoren;
								}
								bbs.StammMandant = Convert.ToBoolean(dataRow.ItemArray[40].ToString());
								if (!bbs.StammMandant)
								{
									this.Chk_Auto_Mandant.Enabled = false;
									this.Chk_Auto_Mandant.Checked = false;
								}
								else
								{
									this.Chk_Auto_Mandant.Checked = this.faktoren.Chk_Auto_Mandant;
								}
								// For a login read from WkBBS the personnel box follows the stored
								// permission, not IsDorrinex.
								bbs.StammPersonal = Convert.ToBoolean(dataRow.ItemArray[41].ToString());
								if (!bbs.StammPersonal)
								{
									this.Chk_Lohn_Personalstamm.Enabled = false;
									this.Chk_Lohn_Personalstamm.Checked = false;
								}
								else
								{
									this.Chk_Lohn_Personalstamm.Enabled = true;
									this.Chk_Lohn_Personalstamm.Checked = this.faktoren.Chk_Auto_Personal;
								}
								bbs.StammSachkonten = Convert.ToBoolean(dataRow.ItemArray[42].ToString());
								if (!bbs.StammSachkonten)
								{
									this.Chk_Auto_Sachkonten.Enabled = false;
									this.Chk_Auto_Sachkonten.Checked = false;
								}
								else
								{
									this.Chk_Auto_Sachkonten.Enabled = true;
									this.Chk_Auto_Sachkonten.Checked = this.faktoren.Chk_Auto_Sachkonten;
								}
								bbs.StammUnterkonten = Convert.ToBoolean(dataRow.ItemArray[43].ToString());
								if (!bbs.StammUnterkonten)
								{
									this.Chk_Auto_Unterkonten.Enabled = false;
									this.Chk_Auto_Unterkonten.Checked = false;
								}
								else
								{
									this.Chk_Auto_Unterkonten.Enabled = true;
									this.Chk_Auto_Unterkonten.Checked = this.faktoren.Chk_Auto_Unterkonten;
								}
								bbs.SteuerSL = Convert.ToBoolean(dataRow.ItemArray[44].ToString());
								if (!bbs.SteuerSL)
								{
									this.Chk_Auto_SslZkd.Enabled = false;
									this.Chk_Auto_SslZkd.Checked = false;
								}
								else
								{
									this.Chk_Auto_SslZkd.Enabled = true;
									this.Chk_Auto_SslZkd.Checked = this.faktoren.Chk_Auto_SslZkd;
								}
								// These four flags are read and stored on bbs but have no checkbox
								// in this method.
								bbs.WkBBS = Convert.ToBoolean(dataRow.ItemArray[45].ToString());
								bbs.Wirtschaftsjahre = Convert.ToBoolean(dataRow.ItemArray[46].ToString());
								bbs.WkDatenbank = Convert.ToBoolean(dataRow.ItemArray[47].ToString());
								bbs.Zahlungskonditionen = Convert.ToBoolean(dataRow.ItemArray[48].ToString());
								// The Elster permission is read only under the Elster licence;
								// without it the box keeps whatever state it had before this
								// method ran.
								if (Statics.Datacube_Lizenz_Elster)
								{
									bbs.TaxElster = Convert.ToBoolean(dataRow.ItemArray[49].ToString());
									if (!bbs.TaxElster)
									{
										this.Chk_Tax_Elster.Enabled = false;
										this.Chk_Tax_Elster.Checked = false;
									}
									else
									{
										this.Chk_Tax_Elster.Enabled = true;
										this.Chk_Tax_Elster.Checked = this.faktoren.Chk_Lohn_Krankenkassen;
									}
								}
							}
						}
						else
						{
							MessageBox.Show("Der User ist nicht in der DataCube-Datenbank angelegt.", "Nur ein Hinweis");
						}
					}
				}
				catch (Exception ex)
				{
					// Failures while opening, filling the DataSet or converting a column are shown
					// here; checkboxes already set before the failure stay as they are.
					MessageBox.Show(ex.Message, "SQL_BBS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					sqlConnection.Dispose();
				}
			}
			else
			{
				try
				{
					// Without the BBS licence nothing is read; the connection is opened only to
					// confirm the database is reachable.
					if (sqlConnection.State != ConnectionState.Open)
					{
						sqlConnection.Open();
					}
					if (sqlConnection.State.ToString().ToLower() != "open")
					{
						MessageBox.Show("Es konnte keine Verbindung zur Datenbank des Servers hergestellt werden.", "Benutzer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				catch (Exception ex2)
				{
					// A failed Open throws and is reported here under a user-switch caption.
					MessageBox.Show(ex2.Message, "Benutzerwechsel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					sqlConnection.Dispose();
				}
			}
			// Runs after either branch, also after a caught exception, but not when no database is
			// selected.
			this.Check_Action();
		}

		/// <summary>
		/// Returns the dashboard to its starting view: statistics cleared, database selection
		/// dropped, org-id grid unbound and emptied, protocol tab hidden, main tab focused and
		/// status labels blanked.
		/// </summary>
		private void SQL_NeuesDashboard()
		{
			this.Statistik_Clear();
			this.dgv_Datenbanken.ClearSelection();
			// The DataSource is cleared first because Rows.Clear throws on a data-bound
			// DataGridView.
			this.dgv_OrgId.DataSource = null;
			this.dgv_OrgId.Rows.Clear();
			// Removal is guarded so the method can run when the protocol tab is already absent.
			if (this.Tc_MsSql.TabPages.Contains(this.Tp_Sql_Protocol))
			{
				this.Tc_MsSql.TabPages.Remove(this.Tp_Sql_Protocol);
			}
			this.Tc_MsSql.SelectedTab = this.Tp_Sql_Main;
			this.Tc_MsSql.Focus();
			this.Ts_Status_Lbl_2.Text = string.Empty;
			this.Ts_Status_Lbl_3.Text = string.Empty;
			this.Ts_Status_Lbl_4.Text = string.Empty;
			// Processes pending window messages so the cleared controls repaint before the caller
			// continues.
			Application.DoEvents();
		}

		private void Form_Wk_Mandantenauswahl()
		{
			try
			{
				// The client selection dialog runs modally with factory_WK; any error is shown and
				// logged rather than rethrown.
				new FormWkMandanten(this.factory_WK).ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Form_Wk_Mandantenauswahl", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ErrorLogger.Log("Fehler: ", ex, "Form_Wk_Mandantenauswahl", ".\\FormMain.cs", 4377);
			}
		}

		private void Form_Datencheck()
		{
			// With the BBS licence the check viewer needs a selected database and a sysadmin
			// login; without it a selected database is enough.
			if (Statics.Datacube_Lizenz_BBS_Entry)
			{
				if (!string.IsNullOrEmpty(this.Ts_Main_Txt_SqlDB.Text))
				{
					if (this.SqlSysadmin)
					{
						try
						{
							new FormCheckViewer(this.Ts_Main_Txt_SqlDB.Text, this.Txt_Sql_Server.Text, this.Ts_Sql_User.Text, this.SqlUserPassword).ShowDialog();
							return;
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message, "Form_Datencheck", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							ErrorLogger.Log("Fehler Form_Datencheck: ", ex, "Form_Datencheck", ".\\FormMain.cs", 4397);
							return;
						}
					}
					// Reached only for a non-sysadmin login; the refusal is both shown to the user
					// and logged.
					MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					ErrorLogger.Log("Der Login-Name hat nicht die erforderlichen Rechte.", null, "Form_Datencheck", ".\\FormMain.cs", 4403);
					return;
				}
				MessageBox.Show("Keine SQL-Datenbank ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			else
			{
				if (!string.IsNullOrEmpty(this.Ts_Main_Txt_SqlDB.Text))
				{
					try
					{
						new FormCheckViewer(this.Ts_Main_Txt_SqlDB.Text, this.Txt_Sql_Server.Text, this.Ts_Sql_User.Text, this.SqlUserPassword).ShowDialog();
						return;
					}
					catch (Exception ex2)
					{
						MessageBox.Show(ex2.Message, "Form_Datencheck", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						ErrorLogger.Log("Fehler Form_Datencheck: ", ex2, "Form_Datencheck", ".\\FormMain.cs", 4424);
						return;
					}
				}
				MessageBox.Show("Keine SQL-Datenbank ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}

		private void Form_Options()
		{
			// The wait cursor stays up for the modal dialog and the list refresh that follows.
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// The dialog receives the current faktoren, the connection fields and the sysadmin
				// flag determined in SQL_BBS.
				FormDboTools formDboTools = new FormDboTools(this.faktoren, this.Ts_Main_Txt_SqlDB.Text, this.Txt_Sql_Server.Text, this.Ts_Sql_User.Text, this.SqlUserPassword, this.SqlSysadmin);
				formDboTools.ShowDialog();
				// The dialog's results are applied only when it reports a successful read.
				if (formDboTools.AuslesenErfolgreich)
				{
					// A newly created database becomes the selection, is marked as a cube database
					// and the group colour returns to its default.
					if (!string.IsNullOrEmpty(formDboTools.NewDatabase))
					{
						this.Ts_Main_Txt_SqlDB.Text = formDboTools.NewDatabase;
						this.IsDatabaseCube = true;
						this.Grp_SQL_Dbo.ForeColor = Color.Empty;
					}
					// Checked after NewDatabase, so if both are reported the deletion wins: the
					// selection ends empty, highlighted in bisque, and Check_Action updates the
					// form.
					if (formDboTools.DatabaseDeleted)
					{
						this.Ts_Main_Txt_SqlDB.Text = string.Empty;
						this.Ts_Main_Txt_SqlDB.BackColor = Color.Bisque;
						this.Check_Action();
					}
				}
				try
				{
					// The database list is refreshed whether or not the dialog succeeded;
					// exceptions from this refresh are swallowed so they don't reach the outer
					// message box.
					this.SQL_Auslesen_Datenbanken_Runtime();
				}
				catch (Exception)
				{
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message, "Form_Options", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ErrorLogger.Log("Fehler: ", ex2, "Form_Options", ".\\FormMain.cs", 4482);
			}
			// The cursor is reset on both the success path and the error path.
			this.Cursor = Cursors.Default;
		}

		private void Form_BBS_Login()
		{
			try
			{
				// Only acts under the BBS licence; without it the method does nothing but reset
				// the cursor.
				if (Statics.Datacube_Lizenz_BBS_Entry)
				{
					if (!string.IsNullOrEmpty(this.Ts_Main_Txt_SqlDB.Text))
					{
						if (this.SqlSysadmin)
						{
							try
							{
								// Errors raised by the dialog are caught here, so the profile
								// reload after it still runs.
								new Form_BBS_Login(this.faktoren, this.Ts_Main_Txt_SqlDB.Text, this.Txt_Sql_Server.Text, this.Ts_Sql_User.Text, this.SqlUserPassword).ShowDialog();
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message, "BBS-Login", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
						}
						else
						{
							// A non-sysadmin is told and the refusal is logged, and the dialog is
							// then still opened, with an empty login name and password instead of
							// the current credentials.
							MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							ErrorLogger.Log("Der Login-Name hat nicht die erforderlichen Rechte.", null, "Form_BBS_Login", ".\\FormMain.cs", 4512);
							new Form_BBS_Login(this.faktoren, this.Ts_Main_Txt_SqlDB.Text, this.Txt_Sql_Server.Text, "", "").ShowDialog();
						}
						// Reloads the selected profile once the dialog has closed, in both the
						// sysadmin and non-sysadmin cases.
						this.ReloadSelectedProfile();
					}
					else
					{
						MessageBox.Show("Keine SQL-Datenbank ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			catch (Exception ex2)
			{
				// Catches anything the inner handler does not, including errors from the
				// non-sysadmin dialog and from reloading the profile.
				MessageBox.Show(ex2.Message, "Form_BBS_Login", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ErrorLogger.Log("Fehler: ", ex2, "Form_BBS_Login", ".\\FormMain.cs", 4529);
			}
			this.Cursor = Cursors.Default;
		}
	}
}
