namespace TelroVo.DataCube
{
    partial class Form_BBS_Password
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BBS_Password));
            this.Txt_Sql_Password_Confirm_New = new System.Windows.Forms.TextBox();
            this.Txt_Sql_Password_New = new System.Windows.Forms.TextBox();
            this.Lbl_Sql_Password_Confirm = new System.Windows.Forms.Label();
            this.Lbl_Sql_Password = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Btn_ConnecTest = new System.Windows.Forms.Button();
            this.Txt_Sql_Login = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Txt_Sql_Password_Old = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.lbl_Laenge = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grp_Validierung = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_GrossBuchstaben = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_Kleinbuchstaben = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbl_Sonderzeichen = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl_Zahl = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl_Feedback = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.grp_Validierung.SuspendLayout();
            this.SuspendLayout();
            // 
            // Txt_Sql_Password_Confirm_New
            // 
            this.Txt_Sql_Password_Confirm_New.Location = new System.Drawing.Point(148, 113);
            this.Txt_Sql_Password_Confirm_New.Name = "Txt_Sql_Password_Confirm_New";
            this.Txt_Sql_Password_Confirm_New.Size = new System.Drawing.Size(332, 20);
            this.Txt_Sql_Password_Confirm_New.TabIndex = 3;
            this.Txt_Sql_Password_Confirm_New.UseSystemPasswordChar = true;
            this.Txt_Sql_Password_Confirm_New.TextChanged += new System.EventHandler(this.Txt_Sql_Password_Confirm_New_TextChanged);
            // 
            // Txt_Sql_Password_New
            // 
            this.Txt_Sql_Password_New.Location = new System.Drawing.Point(148, 82);
            this.Txt_Sql_Password_New.Name = "Txt_Sql_Password_New";
            this.Txt_Sql_Password_New.Size = new System.Drawing.Size(332, 20);
            this.Txt_Sql_Password_New.TabIndex = 2;
            this.Txt_Sql_Password_New.UseSystemPasswordChar = true;
            this.Txt_Sql_Password_New.TextChanged += new System.EventHandler(this.Txt_Sql_Password_New_TextChanged);
            // 
            // Lbl_Sql_Password_Confirm
            // 
            this.Lbl_Sql_Password_Confirm.AutoSize = true;
            this.Lbl_Sql_Password_Confirm.Location = new System.Drawing.Point(17, 116);
            this.Lbl_Sql_Password_Confirm.Name = "Lbl_Sql_Password_Confirm";
            this.Lbl_Sql_Password_Confirm.Size = new System.Drawing.Size(91, 13);
            this.Lbl_Sql_Password_Confirm.TabIndex = 15;
            this.Lbl_Sql_Password_Confirm.Text = "Confirm Passwort:";
            // 
            // Lbl_Sql_Password
            // 
            this.Lbl_Sql_Password.AutoSize = true;
            this.Lbl_Sql_Password.Location = new System.Drawing.Point(17, 85);
            this.Lbl_Sql_Password.Name = "Lbl_Sql_Password";
            this.Lbl_Sql_Password.Size = new System.Drawing.Size(87, 13);
            this.Lbl_Sql_Password.TabIndex = 14;
            this.Lbl_Sql_Password.Text = "Neues Passwort:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Btn_ConnecTest);
            this.groupBox1.Controls.Add(this.Txt_Sql_Login);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Txt_Sql_Password_Old);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Txt_Sql_Password_New);
            this.groupBox1.Controls.Add(this.Txt_Sql_Password_Confirm_New);
            this.groupBox1.Controls.Add(this.Lbl_Sql_Password);
            this.groupBox1.Controls.Add(this.Lbl_Sql_Password_Confirm);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(486, 151);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // Btn_ConnecTest
            // 
            this.Btn_ConnecTest.Image = ((System.Drawing.Image)(resources.GetObject("Btn_ConnecTest.Image")));
            this.Btn_ConnecTest.Location = new System.Drawing.Point(444, 49);
            this.Btn_ConnecTest.Name = "Btn_ConnecTest";
            this.Btn_ConnecTest.Size = new System.Drawing.Size(36, 23);
            this.Btn_ConnecTest.TabIndex = 22;
            this.Btn_ConnecTest.UseVisualStyleBackColor = true;
            this.Btn_ConnecTest.Click += new System.EventHandler(this.Btn_ConnecTest_Click);
            // 
            // Txt_Sql_Login
            // 
            this.Txt_Sql_Login.Location = new System.Drawing.Point(148, 18);
            this.Txt_Sql_Login.Name = "Txt_Sql_Login";
            this.Txt_Sql_Login.Size = new System.Drawing.Size(332, 20);
            this.Txt_Sql_Login.TabIndex = 21;
            this.Txt_Sql_Login.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Login Name:";
            // 
            // Txt_Sql_Password_Old
            // 
            this.Txt_Sql_Password_Old.Location = new System.Drawing.Point(148, 51);
            this.Txt_Sql_Password_Old.Name = "Txt_Sql_Password_Old";
            this.Txt_Sql_Password_Old.Size = new System.Drawing.Size(290, 20);
            this.Txt_Sql_Password_Old.TabIndex = 1;
            this.Txt_Sql_Password_Old.UseSystemPasswordChar = true;
            this.Txt_Sql_Password_Old.TextChanged += new System.EventHandler(this.Txt_Sql_Password_Old_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Altes Passwort:";
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(395, 343);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(103, 23);
            this.Btn_OK.TabIndex = 4;
            this.Btn_OK.Text = "Passwort ändern";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(309, 343);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.TabIndex = 5;
            this.Btn_Cancel.Text = "Abbruch";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // lbl_Laenge
            // 
            this.lbl_Laenge.AutoSize = true;
            this.lbl_Laenge.Location = new System.Drawing.Point(145, 25);
            this.lbl_Laenge.Name = "lbl_Laenge";
            this.lbl_Laenge.Size = new System.Drawing.Size(35, 13);
            this.lbl_Laenge.TabIndex = 23;
            this.lbl_Laenge.Text = "label3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Länge < 8";
            // 
            // grp_Validierung
            // 
            this.grp_Validierung.Controls.Add(this.label12);
            this.grp_Validierung.Controls.Add(this.lbl_Feedback);
            this.grp_Validierung.Controls.Add(this.label8);
            this.grp_Validierung.Controls.Add(this.lbl_Sonderzeichen);
            this.grp_Validierung.Controls.Add(this.label10);
            this.grp_Validierung.Controls.Add(this.lbl_Zahl);
            this.grp_Validierung.Controls.Add(this.label6);
            this.grp_Validierung.Controls.Add(this.lbl_Kleinbuchstaben);
            this.grp_Validierung.Controls.Add(this.label4);
            this.grp_Validierung.Controls.Add(this.lbl_GrossBuchstaben);
            this.grp_Validierung.Controls.Add(this.label3);
            this.grp_Validierung.Controls.Add(this.lbl_Laenge);
            this.grp_Validierung.Location = new System.Drawing.Point(12, 165);
            this.grp_Validierung.Name = "grp_Validierung";
            this.grp_Validierung.Size = new System.Drawing.Size(486, 162);
            this.grp_Validierung.TabIndex = 25;
            this.grp_Validierung.TabStop = false;
            this.grp_Validierung.Text = "Validierung";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Großbuchstaben";
            // 
            // lbl_GrossBuchstaben
            // 
            this.lbl_GrossBuchstaben.AutoSize = true;
            this.lbl_GrossBuchstaben.Location = new System.Drawing.Point(145, 47);
            this.lbl_GrossBuchstaben.Name = "lbl_GrossBuchstaben";
            this.lbl_GrossBuchstaben.Size = new System.Drawing.Size(35, 13);
            this.lbl_GrossBuchstaben.TabIndex = 25;
            this.lbl_GrossBuchstaben.Text = "label3";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 28;
            this.label6.Text = "Kleinbuchstaben";
            // 
            // lbl_Kleinbuchstaben
            // 
            this.lbl_Kleinbuchstaben.AutoSize = true;
            this.lbl_Kleinbuchstaben.Location = new System.Drawing.Point(145, 69);
            this.lbl_Kleinbuchstaben.Name = "lbl_Kleinbuchstaben";
            this.lbl_Kleinbuchstaben.Size = new System.Drawing.Size(35, 13);
            this.lbl_Kleinbuchstaben.TabIndex = 27;
            this.lbl_Kleinbuchstaben.Text = "label3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 113);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Sonderzeichen";
            // 
            // lbl_Sonderzeichen
            // 
            this.lbl_Sonderzeichen.AutoSize = true;
            this.lbl_Sonderzeichen.Location = new System.Drawing.Point(145, 113);
            this.lbl_Sonderzeichen.Name = "lbl_Sonderzeichen";
            this.lbl_Sonderzeichen.Size = new System.Drawing.Size(35, 13);
            this.lbl_Sonderzeichen.TabIndex = 31;
            this.lbl_Sonderzeichen.Text = "label3";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 91);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 13);
            this.label10.TabIndex = 30;
            this.label10.Text = "Zahl";
            // 
            // lbl_Zahl
            // 
            this.lbl_Zahl.AutoSize = true;
            this.lbl_Zahl.Location = new System.Drawing.Point(145, 91);
            this.lbl_Zahl.Name = "lbl_Zahl";
            this.lbl_Zahl.Size = new System.Drawing.Size(35, 13);
            this.lbl_Zahl.TabIndex = 29;
            this.lbl_Zahl.Text = "label3";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 135);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 34;
            this.label12.Text = "Feedback";
            // 
            // lbl_Feedback
            // 
            this.lbl_Feedback.AutoSize = true;
            this.lbl_Feedback.Location = new System.Drawing.Point(145, 135);
            this.lbl_Feedback.Name = "lbl_Feedback";
            this.lbl_Feedback.Size = new System.Drawing.Size(35, 13);
            this.lbl_Feedback.TabIndex = 33;
            this.lbl_Feedback.Text = "label3";
            // 
            // Form_BBS_Password
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 381);
            this.Controls.Add(this.grp_Validierung);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_BBS_Password";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Passwort ändern";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grp_Validierung.ResumeLayout(false);
            this.grp_Validierung.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox Txt_Sql_Password_Confirm_New;
        private System.Windows.Forms.TextBox Txt_Sql_Password_New;
        private System.Windows.Forms.Label Lbl_Sql_Password_Confirm;
        private System.Windows.Forms.Label Lbl_Sql_Password;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.TextBox Txt_Sql_Password_Old;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Txt_Sql_Login;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Btn_ConnecTest;
        private System.Windows.Forms.Label lbl_Laenge;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grp_Validierung;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbl_Feedback;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbl_Sonderzeichen;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbl_Zahl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_Kleinbuchstaben;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_GrossBuchstaben;
    }
}
