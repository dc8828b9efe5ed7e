/*
 * Shows a dialog that backs up one SQL Server database to a timestamped .bak file in a folder the
 * user picks. The constructor stores the database, server and login, shows the database and server
 * names, and starts the path box on a Backup folder beside the executable, creating that folder if
 * needed. Save, or Enter through AcceptButton, runs Dbo_Backup. That method connects to master,
 * issues BACKUP DATABASE with the path built from the text box, and closes the form on success.
 * The folder can be changed with the browse button, or through a prompt when the text box is left
 * holding a missing folder.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ServiceProcess;

namespace TelroVo.DataCube
{
	/// <summary>
	/// Zusammenfassung für FormDboBackup.
	/// </summary>
	public class FormDboBackup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Btn_GoTo;
		private System.Windows.Forms.GroupBox grp_Path;
		private System.Windows.Forms.Button Btn_FolderSearch;
		private System.Windows.Forms.TextBox Txt_Path_Backup;
		private System.Windows.Forms.Button Btn_Abbrechen;
		private System.Windows.Forms.Button Btn_Save;
		private System.Windows.Forms.GroupBox grp_Info;
		private System.Windows.Forms.Label Lbl_Database;
		private System.Windows.Forms.Label Lbl_Server;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set only in the constructor; Dbo is both the backup target and part of the file name.
		/// </summary>
		private string Dbo { get; set; }
		private string Password { get; set; }
		private string Server { get; set; }
		private string User { get; set; }

		public FormDboBackup(string database, string server, string user, string password)
		{
			// Erforderlich für die Unterstützung des Windows Forms-Designers
			InitializeComponent();
			// Akzeptieren des Speicherns (mit Return-Taste)
			AcceptButton = this.Btn_Save;
			Dbo = database;
			Server = server;
			User = user;
			Password = password;
			Lbl_Database.Text = Dbo;
			Lbl_Server.Text = Server;

			// With a startup path of C:\App this gives C:\App\Backup.
			Txt_Path_Backup.Text = System.IO.Path.Combine(Application.StartupPath, "Backup");

			// Creating the folder here means leaving the path box unchanged does not trigger the
			// missing-folder prompt in Txt_Path_Backup_Leave.
			if (!System.IO.Directory.Exists(Txt_Path_Backup.Text))
			{
				System.IO.Directory.CreateDirectory(Txt_Path_Backup.Text);
			}
		}

		private void Dbo_Backup()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The target database is named inside the BACKUP command, so the connection opens
				// on master instead.
				var masterDB = "master";
				var connectionstring = new SqlConnectionStringBuilder
				{
					DataSource = Server,
					InitialCatalog = masterDB,
					UserID = User,
					Password = Password
				}.ConnectionString;
				var connection = new SqlConnection(connectionstring);
				connection.Open();
				//Benennung des zu erstellenden Backups
				string timefile = DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss.fff", CultureInfo.InvariantCulture);
				// For Dbo "Sales" this yields Sicherung_Sales_ followed by the timestamp and .bak.
				string dumpfile = "Sicherung_" + Dbo + "_" + timefile + ".bak";
				// Sicherungsverzeichnis und Datenbanksicherungsdatei(en) zusammenstellen
				var txt = Path.Combine(Txt_Path_Backup.Text, dumpfile);
				// Datenbanksicherung erstellen
				string cmdstr = "Backup database @dbo to disk=@disk";
				// BACKUP DATABASE accepts variables for both the database name and the disk path,
				// so neither value is spliced into the SQL text; the SQL Server machine resolves
				// the disk path.
				SqlCommand cmd = new SqlCommand(cmdstr, connection);
				cmd.Parameters.AddWithValue("@dbo", Dbo);
				cmd.Parameters.AddWithValue("@disk", txt);
				// This blocks the UI thread until the backup ends; CommandTimeout 0 sets no time
				// limit, so a long backup is not cut off.
				cmd.CommandTimeout = 0;
				cmd.ExecuteNonQuery();
				MessageBox.Show("Backup erstellt.", "Backup Datenbank", MessageBoxButtons.OK, MessageBoxIcon.Information);
				connection.Close();
				Cursor.Current = Cursors.Default;
				Close();
			}
			catch (Exception e)
			{
				// Connection and command failures land here; the dialog stays open so the path can
				// be changed and the backup retried.
				MessageBox.Show(e.Message, "Backup Datenbank");
			}
		}

		/// <summary>
		/// Called from the Leave handler; unlike the browse button it neither creates the folder
		/// nor offers a new-folder button.
		/// </summary>
		private void Folder_Search()
		{
			// Auswahl des Verzeichnises der Datenbanksicherung
			var objFolder = new FolderBrowserDialog();
			if (Directory.Exists(Txt_Path_Backup.Text))
			{
				// The dialog starts at the typed folder only when that folder exists; otherwise it
				// opens at its defaults.
				objFolder.Reset();
				objFolder.RootFolder = Environment.SpecialFolder.MyComputer;
				objFolder.SelectedPath = Txt_Path_Backup.Text;
			}
			objFolder.Description = "Verzeichnis Sicherung auswählen";
			objFolder.ShowNewFolderButton = false;
			if (objFolder.ShowDialog() == DialogResult.OK)
			{
				Txt_Path_Backup.Text = objFolder.SelectedPath;
			}
		}

		private void Btn_Save_Click(object sender, System.EventArgs e)
		{
			Dbo_Backup();
		}

		private void Btn_Abbrechen_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void Btn_GoTo_Click(object sender, EventArgs e)
		{
			// Öffne das definierte Verzeichnis in Explorer
			try
			{
				// Explorer receives the current text as its argument, whether or not the folder
				// exists.
				Process.Start("explorer.exe", Txt_Path_Backup.Text);
			}
			catch (Exception r)
			{
				MessageBox.Show(r.Message);
			}
		}

		private void Btn_FolderSearch_Click(object sender, EventArgs e)
		{
			var objFolder = new FolderBrowserDialog();
			// Tries to create the typed folder first so the dialog can open there; if creation
			// fails, the message is shown and the dialog opens at its defaults.
			if (!Directory.Exists(Txt_Path_Backup.Text))
			{
				try
				{
					Directory.CreateDirectory(Txt_Path_Backup.Text);
				}
				catch (Exception r)
				{
					MessageBox.Show(r.Message);
				}
			}
			if (Directory.Exists(Txt_Path_Backup.Text))
			{
				objFolder.Reset();
				objFolder.RootFolder = Environment.SpecialFolder.MyComputer;
				objFolder.SelectedPath = Txt_Path_Backup.Text;
			}
			objFolder.Description = "Verzeichnis Sicherung auswählen";
			objFolder.ShowNewFolderButton = true;
			if (objFolder.ShowDialog() == DialogResult.OK)
			{
				Txt_Path_Backup.Text = objFolder.SelectedPath;
			}
		}

		private void Txt_Path_Backup_Leave(object sender, EventArgs e)
		{
			// Cancelling the dialog leaves the missing path in the box.
			if (!Directory.Exists(Txt_Path_Backup.Text))
			{
				MessageBox.Show("Ordner nicht gefunden. Bitte wählen Sie einen Ordner aus.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
				Folder_Search();
			}
		}

		private void FormDboBackup_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview, set in InitializeComponent, lets the form see Escape before the focused
			// control.
			if (e.KeyCode == Keys.Escape)
			{ Close(); }
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Die Instanz des Designers hat Dispose aufgerufen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDboBackup));
			this.Btn_GoTo = new System.Windows.Forms.Button();
			this.grp_Path = new System.Windows.Forms.GroupBox();
			this.Btn_FolderSearch = new System.Windows.Forms.Button();
			this.Txt_Path_Backup = new System.Windows.Forms.TextBox();
			this.Btn_Abbrechen = new System.Windows.Forms.Button();
			this.Btn_Save = new System.Windows.Forms.Button();
			this.grp_Info = new System.Windows.Forms.GroupBox();
			this.Lbl_Database = new System.Windows.Forms.Label();
			this.Lbl_Server = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.grp_Path.SuspendLayout();
			this.grp_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// Btn_GoTo
			// 
			resources.ApplyResources(this.Btn_GoTo, "Btn_GoTo");
			this.Btn_GoTo.Name = "Btn_GoTo";
			this.Btn_GoTo.UseVisualStyleBackColor = true;
			this.Btn_GoTo.Click += new System.EventHandler(this.Btn_GoTo_Click);
			// 
			// grp_Path
			// 
			resources.ApplyResources(this.grp_Path, "grp_Path");
			this.grp_Path.Controls.Add(this.Btn_FolderSearch);
			this.grp_Path.Controls.Add(this.Txt_Path_Backup);
			this.grp_Path.Name = "grp_Path";
			this.grp_Path.TabStop = false;
			// 
			// Btn_FolderSearch
			// 
			resources.ApplyResources(this.Btn_FolderSearch, "Btn_FolderSearch");
			this.Btn_FolderSearch.Name = "Btn_FolderSearch";
			this.Btn_FolderSearch.UseVisualStyleBackColor = true;
			this.Btn_FolderSearch.Click += new System.EventHandler(this.Btn_FolderSearch_Click);
			// 
			// Txt_Path_Backup
			// 
			resources.ApplyResources(this.Txt_Path_Backup, "Txt_Path_Backup");
			this.Txt_Path_Backup.Name = "Txt_Path_Backup";
			this.Txt_Path_Backup.Leave += new System.EventHandler(this.Txt_Path_Backup_Leave);
			// 
			// Btn_Abbrechen
			// 
			resources.ApplyResources(this.Btn_Abbrechen, "Btn_Abbrechen");
			this.Btn_Abbrechen.Name = "Btn_Abbrechen";
			this.Btn_Abbrechen.UseVisualStyleBackColor = true;
			this.Btn_Abbrechen.Click += new System.EventHandler(this.Btn_Abbrechen_Click);
			// 
			// Btn_Save
			// 
			resources.ApplyResources(this.Btn_Save, "Btn_Save");
			this.Btn_Save.Name = "Btn_Save";
			this.Btn_Save.UseVisualStyleBackColor = true;
			this.Btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
			// 
			// grp_Info
			// 
			resources.ApplyResources(this.grp_Info, "grp_Info");
			this.grp_Info.Controls.Add(this.Lbl_Database);
			this.grp_Info.Controls.Add(this.Lbl_Server);
			this.grp_Info.Controls.Add(this.label2);
			this.grp_Info.Controls.Add(this.label1);
			this.grp_Info.Name = "grp_Info";
			this.grp_Info.TabStop = false;
			// 
			// Lbl_Database
			// 
			resources.ApplyResources(this.Lbl_Database, "Lbl_Database");
			this.Lbl_Database.Name = "Lbl_Database";
			// 
			// Lbl_Server
			// 
			resources.ApplyResources(this.Lbl_Server, "Lbl_Server");
			this.Lbl_Server.Name = "Lbl_Server";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FormDboBackup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Btn_GoTo);
			this.Controls.Add(this.grp_Path);
			this.Controls.Add(this.Btn_Abbrechen);
			this.Controls.Add(this.Btn_Save);
			this.Controls.Add(this.grp_Info);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDboBackup";
			this.ShowIcon = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDboBackup_KeyDown);
			this.grp_Path.ResumeLayout(false);
			this.grp_Path.PerformLayout();
			this.grp_Info.ResumeLayout(false);
			this.grp_Info.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
