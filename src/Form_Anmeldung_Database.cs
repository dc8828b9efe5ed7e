/*
 * A Windows Forms dialog that takes a SQL Server login and password for a server and database
 * fixed by the caller, tests them, and reports the result through the public user, password and
 * Erfolgreich properties. The server and database boxes are disabled, so only the credentials can
 * be edited. The test button is usable only while all four boxes are filled, and OK is enabled
 * only after a test succeeds. Editing either credential box disables OK again, so a test must be
 * repeated after any change. The caller reads Erfolgreich once the dialog has closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
	/// <summary>
	/// Zusammenfassung für Form_Anmeldung_Database.
	/// </summary>
	public class Form_Anmeldung_Database : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox Grp_Zugang_SqlServer;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox Txt_Sql_Datenbank;
		private System.Windows.Forms.TextBox Txt_Sql_Server;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox Txt_Sql_Password;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox Txt_Sql_User;
		private System.Windows.Forms.Button Btn_ConnectionTest;
		private System.Windows.Forms.Button Btn_Cancel;
		private System.Windows.Forms.Button Btn_Ok;
		private System.ComponentModel.IContainer components;

		private string database { get; set; }
		public string password { get; set; }
		private string server { get; set; }
		public string user { get; set; }
		/// <summary>
		/// The outcome of the last test, read by the caller after the dialog closes; Cancel sets it
		/// to false.
		/// </summary>
		public bool Erfolgreich { get; set; }

		public Form_Anmeldung_Database(string _database, string _server, string _user, string _password)
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();

			database = _database;
			server = _server;
			user = _user;
			password = _password;

			Txt_Sql_User.Text = _user;
			Txt_Sql_Password.Text = _password;
			Txt_Sql_Datenbank.Text = database;
			Txt_Sql_Server.Text = server;
			// The test button is enabled only when all four boxes are non-empty; the single &
			// evaluates every check, which is harmless here.
			if (!string.IsNullOrEmpty(Txt_Sql_User.Text) & !string.IsNullOrEmpty(Txt_Sql_Password.Text) & !string.IsNullOrEmpty(Txt_Sql_Server.Text) & !string.IsNullOrEmpty(Txt_Sql_Datenbank.Text))
			{
				Btn_ConnectionTest.Enabled = true;
			}
			else
			{
				Btn_ConnectionTest.Enabled = false;
			}

			// OK stays disabled until a test succeeds, and Enter runs the test rather than
			// accepting the dialog.
			Btn_Ok.Enabled = false;
			AcceptButton = Btn_ConnectionTest;
		}

		/// <summary>
		/// Copies the typed credentials into the properties, opens a connection through Sql_Helper,
		/// then decides Erfolgreich and whether OK is enabled. Server and database always come from
		/// the constructor values.
		/// </summary>
		private void SQL_Verbindung_testen_Datenbank()
		{
			this.Cursor = Cursors.WaitCursor;

			user = Txt_Sql_User.Text;
			password = Txt_Sql_Password.Text;

			bool _SqlOk;
			// If _SqlOk comes back false, nothing inside runs, no message is shown, and
			// Erfolgreich keeps its previous value.
			using (SqlConnection Sql_Connection = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, user, password, out _SqlOk))
			{
				if (_SqlOk)
				{
					try
					{
						if (Sql_Connection.State != ConnectionState.Open)
						{
							Sql_Connection.Open();
						}

						if (Sql_Connection.State == ConnectionState.Open)
						{
							// The login sa, in any letter case, is accepted as soon as the
							// connection opens, with no WkBBS lookup.
							if (user.ToLower().Equals("sa"))
							{
								Erfolgreich = true;
								if (Erfolgreich)
								{
									Btn_Ok.Enabled = true;
									MessageBox.Show("Verbindungstest zur Datenbank " + database + " erfolgreich!\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nLogin: " + user, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
							}
							else
							{
								// Looks up the login in WkBBS with a parameter, so the typed name
								// is never spliced into the SQL text.
								SqlDataAdapter da = new SqlDataAdapter("select * from WkBBS where Sql_Login = @Sql_Login", Sql_Connection);
								da.SelectCommand.Parameters.AddWithValue("@Sql_Login", user);
								SqlCommandBuilder cb = new SqlCommandBuilder(da);
								DataSet ds = new DataSet();
								da.Fill(ds);

								if (ds.Tables[0].Rows.Count > 0)
								{
									foreach (DataRow dr in ds.Tables[0].Rows)
									{
										// Takes Sql_Login from the sixth column (index 5) of the
										// row, so it depends on WkBBS keeping that column order.
										Bbs _Bbs = new Bbs
										{
											Sql_Login = dr.ItemArray[5].ToString(),
										};

										// string.Equals is ordinal and case-sensitive. Under a
										// case-insensitive collation the server can return the row
										// for "Meier" when "meier" was typed, and that row then
										// fails this check.
										if (_Bbs.Sql_Login.Equals(user))
										{
											Erfolgreich = true;
											break;
										}
									}
									if (Erfolgreich)
									{
										Btn_Ok.Enabled = true;
										MessageBox.Show("Verbindungstest zur Datenbank " + database + " erfolgreich!\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nUser: " + user, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
									}
									else
									{
										Erfolgreich = false;
										Btn_Ok.Enabled = false;
										MessageBox.Show("Der User ist nicht in der Datenbank angelegt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
								}
								else
								{
									if (ds.Tables[0].Rows.Count == 0)
									{
										Erfolgreich = false;
										Btn_Ok.Enabled = false;
										// When the login has no WkBBS row, the user can still
										// accept it by answering Yes, which sets Erfolgreich and
										// enables OK.
										switch (MessageBox.Show("Der User ist nicht in der DataCube-Datenbank angelegt. Soll er dennoch übernommen werden?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
										{
											case DialogResult.No:
												break;

											case DialogResult.Yes:
												Erfolgreich = true;
												Btn_Ok.Enabled = true;
												break;
										}
									}
									else
									{
										Erfolgreich = false;
										Btn_Ok.Enabled = false;
										MessageBox.Show("Verbindungstest fehlgeschlagen!", "Kritisch", MessageBoxButtons.OK, MessageBoxIcon.Error);
									}
								}
							}
						}
						else
						{
							Erfolgreich = false;
							Btn_Ok.Enabled = false;
							MessageBox.Show("Verbindungstest fehlgeschlagen!", "Kritisch", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					catch (SqlException ex)
					{
						// Shows the server's error number along with the message to help diagnose
						// login or network failures.
						MessageBox.Show(ex.Message + "\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nFehlernummer: " + ex.Number.ToString() + "\r\n\r\nLogin: " + user, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.Cursor = Cursors.Default;
					}
					catch (Exception ex)
					{
						Erfolgreich = false;
						Btn_Ok.Enabled = false;
						MessageBox.Show(ex.Message + "\r\n\r\nServer: " + server + "\r\n\r\nDatabase: " + database + "\r\n\r\nLogin: " + user, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.Cursor = Cursors.Default;
					}
					finally
					{
						// Restores the cursor on every path through the try; the reset after the
						// using block covers the case where _SqlOk is false.
						this.Cursor = Cursors.Default;
					}
				}
			}

			this.Cursor = Cursors.Default;
		}

		private void Btn_ConnectionTest_Click(object sender, EventArgs e)
		{
			// Only user and password are checked here, because server and database cannot be
			// edited.
			if (!string.IsNullOrEmpty(Txt_Sql_User.Text))
			{
				if (!string.IsNullOrEmpty(Txt_Sql_Password.Text))
				{
					SQL_Verbindung_testen_Datenbank();
					if (Erfolgreich)
					{
						// After a successful test, the credentials are locked and Enter now
						// triggers OK.
						Txt_Sql_User.Enabled = false;
						Txt_Sql_Password.Enabled = false;
						Btn_ConnectionTest.Enabled = false;

						System.Windows.Forms.Application.DoEvents();
						AcceptButton = Btn_Ok;
						System.Windows.Forms.Application.DoEvents();
					}
				}
				else
				{
					MessageBox.Show("Das Passwort darf nicht leer sein.");
				}
			}
			else
			{
				MessageBox.Show("Der Benutzername darf nicht leer sein.");
			}
		}

		private void Btn_Cancel_Click(object sender, EventArgs e)
		{
			Erfolgreich = false;
			Close();
		}

		private void Btn_Ok_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Txt_Sql_User_TextChanged(object sender, EventArgs e)
		{
			// Any change to the login makes the earlier test invalid.
			Btn_Ok.Enabled = false;

			if (!string.IsNullOrEmpty(Txt_Sql_User.Text) & !string.IsNullOrEmpty(Txt_Sql_Password.Text) & !string.IsNullOrEmpty(Txt_Sql_Server.Text) & !string.IsNullOrEmpty(Txt_Sql_Datenbank.Text))
			{
				Btn_ConnectionTest.Enabled = true;
			}
			else
			{
				Btn_ConnectionTest.Enabled = false;
			}

			if (!string.IsNullOrEmpty(Txt_Sql_Password.Text))
			{
				// Changing the login clears the password. That change raises the password
				// TextChanged event, which then disables the test button because the password is
				// empty.
				Txt_Sql_Password.Text = string.Empty;
			}
		}

		private void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
		{
			Btn_Ok.Enabled = false;

			if (!string.IsNullOrEmpty(Txt_Sql_User.Text) & !string.IsNullOrEmpty(Txt_Sql_Password.Text) & !string.IsNullOrEmpty(Txt_Sql_Server.Text) & !string.IsNullOrEmpty(Txt_Sql_Datenbank.Text))
			{
				Btn_ConnectionTest.Enabled = true;
			}
			else
			{
				Btn_ConnectionTest.Enabled = false;
			}
		}

		/// <summary>
		/// KeyPreview is set, so Escape reaches this handler even while a text box has focus.
		/// </summary>
		private void Form_Anmeldung_Database_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Anmeldung_Database));
			this.Grp_Zugang_SqlServer = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.Txt_Sql_Datenbank = new System.Windows.Forms.TextBox();
			this.Txt_Sql_Server = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Txt_Sql_Password = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.Txt_Sql_User = new System.Windows.Forms.TextBox();
			this.Btn_ConnectionTest = new System.Windows.Forms.Button();
			this.Btn_Cancel = new System.Windows.Forms.Button();
			this.Btn_Ok = new System.Windows.Forms.Button();
			this.Grp_Zugang_SqlServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// Grp_Zugang_SqlServer
			// 
			this.Grp_Zugang_SqlServer.Controls.Add(this.label10);
			this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Datenbank);
			this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
			this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
			this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
			this.Grp_Zugang_SqlServer.Controls.Add(this.label6);
			this.Grp_Zugang_SqlServer.Controls.Add(this.label5);
			this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
			this.Grp_Zugang_SqlServer.Location = new System.Drawing.Point(12, 7);
			this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
			this.Grp_Zugang_SqlServer.Size = new System.Drawing.Size(345, 153);
			this.Grp_Zugang_SqlServer.TabIndex = 1;
			this.Grp_Zugang_SqlServer.TabStop = false;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(17, 120);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(84, 13);
			this.label10.TabIndex = 18;
			this.label10.Text = "SQL-Datenbank";
			// 
			// Txt_Sql_Datenbank
			// 
			this.Txt_Sql_Datenbank.Enabled = false;
			this.Txt_Sql_Datenbank.Location = new System.Drawing.Point(106, 117);
			this.Txt_Sql_Datenbank.Name = "Txt_Sql_Datenbank";
			this.Txt_Sql_Datenbank.Size = new System.Drawing.Size(230, 20);
			this.Txt_Sql_Datenbank.TabIndex = 3;
			// 
			// Txt_Sql_Server
			// 
			this.Txt_Sql_Server.Enabled = false;
			this.Txt_Sql_Server.Location = new System.Drawing.Point(106, 86);
			this.Txt_Sql_Server.Name = "Txt_Sql_Server";
			this.Txt_Sql_Server.Size = new System.Drawing.Size(230, 20);
			this.Txt_Sql_Server.TabIndex = 2;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 89);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(62, 13);
			this.label7.TabIndex = 16;
			this.label7.Text = "SQL-Server";
			// 
			// Txt_Sql_Password
			// 
			this.Txt_Sql_Password.Location = new System.Drawing.Point(106, 52);
			this.Txt_Sql_Password.Name = "Txt_Sql_Password";
			this.Txt_Sql_Password.Size = new System.Drawing.Size(230, 20);
			this.Txt_Sql_Password.TabIndex = 1;
			this.Txt_Sql_Password.UseSystemPasswordChar = true;
			this.Txt_Sql_Password.TextChanged += new System.EventHandler(this.Txt_Sql_Password_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(33, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Login";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 55);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "Passwort";
			// 
			// Txt_Sql_User
			// 
			this.Txt_Sql_User.Location = new System.Drawing.Point(106, 21);
			this.Txt_Sql_User.Name = "Txt_Sql_User";
			this.Txt_Sql_User.Size = new System.Drawing.Size(230, 20);
			this.Txt_Sql_User.TabIndex = 0;
			this.Txt_Sql_User.TextChanged += new System.EventHandler(this.Txt_Sql_User_TextChanged);
			// 
			// Btn_ConnectionTest
			// 
			this.Btn_ConnectionTest.Image = ((System.Drawing.Image)(resources.GetObject("Btn_ConnectionTest.Image")));
			this.Btn_ConnectionTest.Location = new System.Drawing.Point(124, 171);
			this.Btn_ConnectionTest.Name = "Btn_ConnectionTest";
			this.Btn_ConnectionTest.Size = new System.Drawing.Size(123, 23);
			this.Btn_ConnectionTest.TabIndex = 4;
			this.Btn_ConnectionTest.Text = "Verbindung testen";
			this.Btn_ConnectionTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.Btn_ConnectionTest.UseVisualStyleBackColor = true;
			this.Btn_ConnectionTest.Click += new System.EventHandler(this.Btn_ConnectionTest_Click);
			// 
			// Btn_Cancel
			// 
			this.Btn_Cancel.Location = new System.Drawing.Point(43, 171);
			this.Btn_Cancel.Name = "Btn_Cancel";
			this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.Btn_Cancel.TabIndex = 6;
			this.Btn_Cancel.Text = "Abbruch";
			this.Btn_Cancel.UseVisualStyleBackColor = true;
			this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
			// 
			// Btn_Ok
			// 
			this.Btn_Ok.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Ok.Image")));
			this.Btn_Ok.Location = new System.Drawing.Point(253, 171);
			this.Btn_Ok.Name = "Btn_Ok";
			this.Btn_Ok.Size = new System.Drawing.Size(104, 23);
			this.Btn_Ok.TabIndex = 5;
			this.Btn_Ok.Text = "Übernehmen";
			this.Btn_Ok.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.Btn_Ok.UseVisualStyleBackColor = true;
			this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
			// 
			// Form_Anmeldung_Database
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(366, 211);
			this.Controls.Add(this.Btn_Ok);
			this.Controls.Add(this.Btn_Cancel);
			this.Controls.Add(this.Btn_ConnectionTest);
			this.Controls.Add(this.Grp_Zugang_SqlServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Anmeldung_Database";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Microsoft SQL-Server";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Anmeldung_Database_KeyDown);
			this.Grp_Zugang_SqlServer.ResumeLayout(false);
			this.Grp_Zugang_SqlServer.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
