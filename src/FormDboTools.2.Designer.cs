namespace TelroVo.DataCube
{
    partial class FormDboTools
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDboTools));
            this.Opt_Del_Database = new System.Windows.Forms.RadioButton();
            this.Grp_Database = new System.Windows.Forms.GroupBox();
            this.dgv_Delete_Database = new System.Windows.Forms.DataGridView();
            this.Grp_Mandant = new System.Windows.Forms.GroupBox();
            this.dgv_Delete_Mandant = new System.Windows.Forms.DataGridView();
            this.Opt_Del_Mandant = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Btn_Tools_New = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Btn_Tools_Refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.Btn_Tools_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Btn_Tools_Clear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Btn_Tools_Shrink = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Btn_Tools_Close = new System.Windows.Forms.ToolStripButton();
            this.Opt_Del_OrgId = new System.Windows.Forms.RadioButton();
            this.Grp_OrgId = new System.Windows.Forms.GroupBox();
            this.dgv_Delete_OrgId = new System.Windows.Forms.DataGridView();
            this.Grp_Speicherbelegung = new System.Windows.Forms.GroupBox();
            this.dgvSpeicherInfo = new System.Windows.Forms.DataGridView();
            this.Grp_Database.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete_Database)).BeginInit();
            this.Grp_Mandant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete_Mandant)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.Grp_OrgId.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete_OrgId)).BeginInit();
            this.Grp_Speicherbelegung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpeicherInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // Opt_Del_Database
            // 
            resources.ApplyResources(this.Opt_Del_Database, "Opt_Del_Database");
            this.Opt_Del_Database.Name = "Opt_Del_Database";
            this.Opt_Del_Database.TabStop = true;
            this.Opt_Del_Database.UseVisualStyleBackColor = true;
            this.Opt_Del_Database.CheckedChanged += new System.EventHandler(this.Opt_Del_Database_CheckedChanged);
            // 
            // Grp_Database
            // 
            this.Grp_Database.Controls.Add(this.dgv_Delete_Database);
            resources.ApplyResources(this.Grp_Database, "Grp_Database");
            this.Grp_Database.Name = "Grp_Database";
            this.Grp_Database.TabStop = false;
            // 
            // dgv_Delete_Database
            // 
            this.dgv_Delete_Database.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Delete_Database.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Delete_Database.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgv_Delete_Database, "dgv_Delete_Database");
            this.dgv_Delete_Database.Name = "dgv_Delete_Database";
            this.dgv_Delete_Database.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Delete_Database_CellClick);
            this.dgv_Delete_Database.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_Delete_Database_CellFormatting);
            // 
            // Grp_Mandant
            // 
            this.Grp_Mandant.Controls.Add(this.dgv_Delete_Mandant);
            resources.ApplyResources(this.Grp_Mandant, "Grp_Mandant");
            this.Grp_Mandant.Name = "Grp_Mandant";
            this.Grp_Mandant.TabStop = false;
            // 
            // dgv_Delete_Mandant
            // 
            this.dgv_Delete_Mandant.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Delete_Mandant.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Delete_Mandant.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgv_Delete_Mandant, "dgv_Delete_Mandant");
            this.dgv_Delete_Mandant.Name = "dgv_Delete_Mandant";
            this.dgv_Delete_Mandant.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Delete_Mandant_CellClick);
            // 
            // Opt_Del_Mandant
            // 
            resources.ApplyResources(this.Opt_Del_Mandant, "Opt_Del_Mandant");
            this.Opt_Del_Mandant.Name = "Opt_Del_Mandant";
            this.Opt_Del_Mandant.TabStop = true;
            this.Opt_Del_Mandant.UseVisualStyleBackColor = true;
            this.Opt_Del_Mandant.CheckedChanged += new System.EventHandler(this.Opt_Del_Mandant_CheckedChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Btn_Tools_New,
            this.toolStripSeparator3,
            this.Btn_Tools_Refresh,
            this.toolStripSeparator6,
            this.Btn_Tools_Delete,
            this.toolStripSeparator1,
            this.Btn_Tools_Clear,
            this.toolStripSeparator2,
            this.Btn_Tools_Shrink,
            this.toolStripSeparator5,
            this.Btn_Tools_Close});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // Btn_Tools_New
            // 
            resources.ApplyResources(this.Btn_Tools_New, "Btn_Tools_New");
            this.Btn_Tools_New.Name = "Btn_Tools_New";
            this.Btn_Tools_New.Click += new System.EventHandler(this.Btn_Tools_New_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // Btn_Tools_Refresh
            // 
            resources.ApplyResources(this.Btn_Tools_Refresh, "Btn_Tools_Refresh");
            this.Btn_Tools_Refresh.Name = "Btn_Tools_Refresh";
            this.Btn_Tools_Refresh.Click += new System.EventHandler(this.Btn_Tools_Refresh_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // Btn_Tools_Delete
            // 
            resources.ApplyResources(this.Btn_Tools_Delete, "Btn_Tools_Delete");
            this.Btn_Tools_Delete.Name = "Btn_Tools_Delete";
            this.Btn_Tools_Delete.Click += new System.EventHandler(this.Btn_Tools_Delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Btn_Tools_Clear
            // 
            resources.ApplyResources(this.Btn_Tools_Clear, "Btn_Tools_Clear");
            this.Btn_Tools_Clear.Name = "Btn_Tools_Clear";
            this.Btn_Tools_Clear.Click += new System.EventHandler(this.Btn_Tools_Clear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // Btn_Tools_Shrink
            // 
            resources.ApplyResources(this.Btn_Tools_Shrink, "Btn_Tools_Shrink");
            this.Btn_Tools_Shrink.Name = "Btn_Tools_Shrink";
            this.Btn_Tools_Shrink.Click += new System.EventHandler(this.Btn_Tools_Shrink_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // Btn_Tools_Close
            // 
            resources.ApplyResources(this.Btn_Tools_Close, "Btn_Tools_Close");
            this.Btn_Tools_Close.Name = "Btn_Tools_Close";
            this.Btn_Tools_Close.Click += new System.EventHandler(this.Btn_Tools_Close_Click);
            // 
            // Opt_Del_OrgId
            // 
            resources.ApplyResources(this.Opt_Del_OrgId, "Opt_Del_OrgId");
            this.Opt_Del_OrgId.Name = "Opt_Del_OrgId";
            this.Opt_Del_OrgId.TabStop = true;
            this.Opt_Del_OrgId.UseVisualStyleBackColor = true;
            this.Opt_Del_OrgId.CheckedChanged += new System.EventHandler(this.Opt_Del_OrgId_CheckedChanged);
            // 
            // Grp_OrgId
            // 
            this.Grp_OrgId.Controls.Add(this.dgv_Delete_OrgId);
            resources.ApplyResources(this.Grp_OrgId, "Grp_OrgId");
            this.Grp_OrgId.Name = "Grp_OrgId";
            this.Grp_OrgId.TabStop = false;
            // 
            // dgv_Delete_OrgId
            // 
            this.dgv_Delete_OrgId.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgv_Delete_OrgId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_Delete_OrgId.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgv_Delete_OrgId, "dgv_Delete_OrgId");
            this.dgv_Delete_OrgId.Name = "dgv_Delete_OrgId";
            this.dgv_Delete_OrgId.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Delete_OrgId_CellClick);
            // 
            // Grp_Speicherbelegung
            // 
            this.Grp_Speicherbelegung.Controls.Add(this.dgvSpeicherInfo);
            resources.ApplyResources(this.Grp_Speicherbelegung, "Grp_Speicherbelegung");
            this.Grp_Speicherbelegung.Name = "Grp_Speicherbelegung";
            this.Grp_Speicherbelegung.TabStop = false;
            // 
            // dgvSpeicherInfo
            // 
            this.dgvSpeicherInfo.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.dgvSpeicherInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSpeicherInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvSpeicherInfo, "dgvSpeicherInfo");
            this.dgvSpeicherInfo.Name = "dgvSpeicherInfo";
            // 
            // FormDboTools
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grp_Speicherbelegung);
            this.Controls.Add(this.Grp_OrgId);
            this.Controls.Add(this.Opt_Del_OrgId);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.Grp_Mandant);
            this.Controls.Add(this.Opt_Del_Mandant);
            this.Controls.Add(this.Grp_Database);
            this.Controls.Add(this.Opt_Del_Database);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDboTools";
            this.ShowIcon = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDboTools_KeyDown);
            this.Grp_Database.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete_Database)).EndInit();
            this.Grp_Mandant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete_Mandant)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.Grp_OrgId.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete_OrgId)).EndInit();
            this.Grp_Speicherbelegung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpeicherInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.RadioButton Opt_Del_Database;
        private System.Windows.Forms.GroupBox Grp_Database;
        private System.Windows.Forms.GroupBox Grp_Mandant;
        private System.Windows.Forms.RadioButton Opt_Del_Mandant;
        private System.Windows.Forms.DataGridView dgv_Delete_Mandant;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton Btn_Tools_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Btn_Tools_Clear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton Btn_Tools_Shrink;
        private System.Windows.Forms.ToolStripButton Btn_Tools_New;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.RadioButton Opt_Del_OrgId;
        private System.Windows.Forms.GroupBox Grp_OrgId;
        private System.Windows.Forms.DataGridView dgv_Delete_OrgId;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.DataGridView dgv_Delete_Database;
        private System.Windows.Forms.ToolStripButton Btn_Tools_Refresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton Btn_Tools_Close;
        private System.Windows.Forms.GroupBox Grp_Speicherbelegung;
        private System.Windows.Forms.DataGridView dgvSpeicherInfo;
    }
}
