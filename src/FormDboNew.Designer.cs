namespace TelroVo.DataCube
{
    partial class FormDboNew
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDboNew));
            this.grp_Aktion1 = new System.Windows.Forms.GroupBox();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.Btn_Anlegen = new System.Windows.Forms.Button();
            this.grp_Bezeichnung_Database = new System.Windows.Forms.GroupBox();
            this.Txt_NeueDatenbank = new System.Windows.Forms.TextBox();
            this.cbx_AutoShrink = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbx_Fulltext_Enabled = new System.Windows.Forms.ComboBox();
            this.Cbx_Recovery_model = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grp_Eintsellungen = new System.Windows.Forms.GroupBox();
            this.cbx_Indizierung = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Grp_Zugang_SqlServer = new System.Windows.Forms.GroupBox();
            this.Btn_Close_Admin = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.Btn_Anlegen_Admin = new System.Windows.Forms.Button();
            this.Txt_Sql_Datenbank = new System.Windows.Forms.TextBox();
            this.Txt_Sql_Server = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Txt_Sql_Password = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Txt_Sql_User = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.grp_Aktion1.SuspendLayout();
            this.grp_Bezeichnung_Database.SuspendLayout();
            this.grp_Eintsellungen.SuspendLayout();
            this.Grp_Zugang_SqlServer.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp_Aktion1
            // 
            this.grp_Aktion1.Controls.Add(this.Btn_Close);
            this.grp_Aktion1.Controls.Add(this.Btn_Anlegen);
            resources.ApplyResources(this.grp_Aktion1, "grp_Aktion1");
            this.grp_Aktion1.Name = "grp_Aktion1";
            this.grp_Aktion1.TabStop = false;
            // 
            // Btn_Close
            // 
            resources.ApplyResources(this.Btn_Close, "Btn_Close");
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Btn_Anlegen
            // 
            resources.ApplyResources(this.Btn_Anlegen, "Btn_Anlegen");
            this.Btn_Anlegen.Name = "Btn_Anlegen";
            this.Btn_Anlegen.UseVisualStyleBackColor = true;
            this.Btn_Anlegen.Click += new System.EventHandler(this.Btn_Anlegen_Click);
            // 
            // grp_Bezeichnung_Database
            // 
            this.grp_Bezeichnung_Database.Controls.Add(this.Txt_NeueDatenbank);
            resources.ApplyResources(this.grp_Bezeichnung_Database, "grp_Bezeichnung_Database");
            this.grp_Bezeichnung_Database.Name = "grp_Bezeichnung_Database";
            this.grp_Bezeichnung_Database.TabStop = false;
            // 
            // Txt_NeueDatenbank
            // 
            resources.ApplyResources(this.Txt_NeueDatenbank, "Txt_NeueDatenbank");
            this.Txt_NeueDatenbank.Name = "Txt_NeueDatenbank";
            this.Txt_NeueDatenbank.TextChanged += new System.EventHandler(this.Txt_NeueDatenbank_TextChanged);
            this.Txt_NeueDatenbank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Char_KeyPress);
            // 
            // cbx_AutoShrink
            // 
            this.cbx_AutoShrink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_AutoShrink.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_AutoShrink, "cbx_AutoShrink");
            this.cbx_AutoShrink.Name = "cbx_AutoShrink";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbx_Fulltext_Enabled
            // 
            this.cbx_Fulltext_Enabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Fulltext_Enabled.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_Fulltext_Enabled, "cbx_Fulltext_Enabled");
            this.cbx_Fulltext_Enabled.Name = "cbx_Fulltext_Enabled";
            // 
            // Cbx_Recovery_model
            // 
            this.Cbx_Recovery_model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbx_Recovery_model.FormattingEnabled = true;
            resources.ApplyResources(this.Cbx_Recovery_model, "Cbx_Recovery_model");
            this.Cbx_Recovery_model.Name = "Cbx_Recovery_model";
            this.Cbx_Recovery_model.SelectedIndexChanged += new System.EventHandler(this.Cbx_Recovery_model_SelectedIndexChanged);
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
            // grp_Eintsellungen
            // 
            this.grp_Eintsellungen.Controls.Add(this.cbx_Indizierung);
            this.grp_Eintsellungen.Controls.Add(this.label3);
            this.grp_Eintsellungen.Controls.Add(this.label1);
            this.grp_Eintsellungen.Controls.Add(this.label2);
            this.grp_Eintsellungen.Controls.Add(this.cbx_AutoShrink);
            this.grp_Eintsellungen.Controls.Add(this.Cbx_Recovery_model);
            this.grp_Eintsellungen.Controls.Add(this.cbx_Fulltext_Enabled);
            this.grp_Eintsellungen.Controls.Add(this.label4);
            resources.ApplyResources(this.grp_Eintsellungen, "grp_Eintsellungen");
            this.grp_Eintsellungen.Name = "grp_Eintsellungen";
            this.grp_Eintsellungen.TabStop = false;
            // 
            // cbx_Indizierung
            // 
            this.cbx_Indizierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Indizierung.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_Indizierung, "cbx_Indizierung");
            this.cbx_Indizierung.Name = "cbx_Indizierung";
            this.cbx_Indizierung.SelectedIndexChanged += new System.EventHandler(this.cbx_Indizierung_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // Grp_Zugang_SqlServer
            // 
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_Close_Admin);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label10);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_Anlegen_Admin);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Datenbank);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label8);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label9);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
            resources.ApplyResources(this.Grp_Zugang_SqlServer, "Grp_Zugang_SqlServer");
            this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
            this.Grp_Zugang_SqlServer.TabStop = false;
            // 
            // Btn_Close_Admin
            // 
            resources.ApplyResources(this.Btn_Close_Admin, "Btn_Close_Admin");
            this.Btn_Close_Admin.Name = "Btn_Close_Admin";
            this.Btn_Close_Admin.UseVisualStyleBackColor = true;
            this.Btn_Close_Admin.Click += new System.EventHandler(this.Btn_Close_Admin_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // Btn_Anlegen_Admin
            // 
            resources.ApplyResources(this.Btn_Anlegen_Admin, "Btn_Anlegen_Admin");
            this.Btn_Anlegen_Admin.Name = "Btn_Anlegen_Admin";
            this.Btn_Anlegen_Admin.UseVisualStyleBackColor = true;
            this.Btn_Anlegen_Admin.Click += new System.EventHandler(this.Btn_Anlegen_Admin_Click);
            // 
            // Txt_Sql_Datenbank
            // 
            resources.ApplyResources(this.Txt_Sql_Datenbank, "Txt_Sql_Datenbank");
            this.Txt_Sql_Datenbank.Name = "Txt_Sql_Datenbank";
            this.Txt_Sql_Datenbank.ReadOnly = true;
            // 
            // Txt_Sql_Server
            // 
            resources.ApplyResources(this.Txt_Sql_Server, "Txt_Sql_Server");
            this.Txt_Sql_Server.Name = "Txt_Sql_Server";
            this.Txt_Sql_Server.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // Txt_Sql_Password
            // 
            resources.ApplyResources(this.Txt_Sql_Password, "Txt_Sql_Password");
            this.Txt_Sql_Password.Name = "Txt_Sql_Password";
            this.Txt_Sql_Password.UseSystemPasswordChar = true;
            this.Txt_Sql_Password.TextChanged += new System.EventHandler(this.Txt_Sql_Password_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // Txt_Sql_User
            // 
            resources.ApplyResources(this.Txt_Sql_User, "Txt_Sql_User");
            this.Txt_Sql_User.Name = "Txt_Sql_User";
            this.Txt_Sql_User.TextChanged += new System.EventHandler(this.Txt_Sql_User_TextChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radioButton2);
            this.groupBox9.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // FormDboNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.Grp_Zugang_SqlServer);
            this.Controls.Add(this.grp_Eintsellungen);
            this.Controls.Add(this.grp_Aktion1);
            this.Controls.Add(this.grp_Bezeichnung_Database);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDboNew";
            this.ShowIcon = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDboNew_KeyDown);
            this.grp_Aktion1.ResumeLayout(false);
            this.grp_Bezeichnung_Database.ResumeLayout(false);
            this.grp_Bezeichnung_Database.PerformLayout();
            this.grp_Eintsellungen.ResumeLayout(false);
            this.grp_Eintsellungen.PerformLayout();
            this.Grp_Zugang_SqlServer.ResumeLayout(false);
            this.Grp_Zugang_SqlServer.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grp_Aktion1;
        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Button Btn_Anlegen;
        private System.Windows.Forms.GroupBox grp_Bezeichnung_Database;
        private System.Windows.Forms.TextBox Txt_NeueDatenbank;
        private System.Windows.Forms.ComboBox cbx_Fulltext_Enabled;
        private System.Windows.Forms.ComboBox Cbx_Recovery_model;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbx_AutoShrink;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grp_Eintsellungen;
        private System.Windows.Forms.GroupBox Grp_Zugang_SqlServer;
        private System.Windows.Forms.Button Btn_Close_Admin;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button Btn_Anlegen_Admin;
        private System.Windows.Forms.TextBox Txt_Sql_Datenbank;
        private System.Windows.Forms.TextBox Txt_Sql_Server;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox Txt_Sql_Password;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox Txt_Sql_User;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ComboBox cbx_Indizierung;
        private System.Windows.Forms.Label label3;
    }
}
