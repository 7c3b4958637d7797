namespace SLIMProgrammer
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRead = new System.Windows.Forms.ToolStripButton();
            this.tsbWrite = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUpdateFirmware = new System.Windows.Forms.ToolStripButton();
            this.tsbReadFirmware = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.grpRadio = new SLIMProgrammer.MyGroupBox();
            this.cbRadio = new SLIMProgrammer.MyComboBox();
            this.pbRadio = new System.Windows.Forms.PictureBox();
            this.grpSiren = new SLIMProgrammer.MyGroupBox();
            this.cbSiren = new SLIMProgrammer.MyComboBox();
            this.pbSiren = new System.Windows.Forms.PictureBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslResults = new System.Windows.Forms.ToolStripStatusLabel();
            this.ofdConfig = new System.Windows.Forms.OpenFileDialog();
            this.sfdConfig = new System.Windows.Forms.SaveFileDialog();
            this.ofdFirmware = new System.Windows.Forms.OpenFileDialog();
            this.sfdFirmware = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.grpRadio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRadio)).BeginInit();
            this.grpSiren.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSiren)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tsbSaveAs,
            this.toolStripSeparator1,
            this.tsbRead,
            this.tsbWrite,
            this.toolStripSeparator2,
            this.tsbUpdateFirmware,
            this.tsbReadFirmware,
            this.toolStripSeparator3,
            this.tsbHelp});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(720, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // tsbNew
            // 
            this.tsbNew.Image = global::SLIMProgrammer.Properties.Resources.New;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(51, 22);
            this.tsbNew.Text = "New";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = global::SLIMProgrammer.Properties.Resources.Open;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(56, 22);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = global::SLIMProgrammer.Properties.Resources.Save;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(51, 22);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbSaveAs
            // 
            this.tsbSaveAs.Image = global::SLIMProgrammer.Properties.Resources.SaveAs;
            this.tsbSaveAs.Name = "tsbSaveAs";
            this.tsbSaveAs.Size = new System.Drawing.Size(67, 22);
            this.tsbSaveAs.Text = "Save As";
            this.tsbSaveAs.Click += new System.EventHandler(this.tsbSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbRead
            // 
            this.tsbRead.Enabled = false;
            this.tsbRead.Image = global::SLIMProgrammer.Properties.Resources.Read;
            this.tsbRead.Name = "tsbRead";
            this.tsbRead.Size = new System.Drawing.Size(53, 22);
            this.tsbRead.Text = "Read";
            this.tsbRead.ToolTipText = "Read the configuration from the module";
            this.tsbRead.Click += new System.EventHandler(this.tsbRead_Click);
            // 
            // tsbWrite
            // 
            this.tsbWrite.Enabled = false;
            this.tsbWrite.Image = global::SLIMProgrammer.Properties.Resources.Write;
            this.tsbWrite.Name = "tsbWrite";
            this.tsbWrite.Size = new System.Drawing.Size(55, 22);
            this.tsbWrite.Text = "Write";
            this.tsbWrite.ToolTipText = "Write the configuration to the module";
            this.tsbWrite.Click += new System.EventHandler(this.tsbWrite_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUpdateFirmware
            // 
            this.tsbUpdateFirmware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbUpdateFirmware.Enabled = false;
            this.tsbUpdateFirmware.Name = "tsbUpdateFirmware";
            this.tsbUpdateFirmware.Size = new System.Drawing.Size(101, 22);
            this.tsbUpdateFirmware.Text = "Update Firmware";
            this.tsbUpdateFirmware.Click += new System.EventHandler(this.tsbUpdateFirmware_Click);
            // 
            // tsbReadFirmware
            // 
            this.tsbReadFirmware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbReadFirmware.Enabled = false;
            this.tsbReadFirmware.Name = "tsbReadFirmware";
            this.tsbReadFirmware.Size = new System.Drawing.Size(88, 22);
            this.tsbReadFirmware.Text = "Read Firmware";
            this.tsbReadFirmware.Click += new System.EventHandler(this.tsbReadFirmware_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = global::SLIMProgrammer.Properties.Resources.Help;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(52, 22);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::SLIMProgrammer.Properties.Resources.Whelen_GREY;
            this.pbLogo.Location = new System.Drawing.Point(210, 32);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(300, 60);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 1;
            this.pbLogo.TabStop = false;
            // 
            // grpRadio
            // 
            this.grpRadio.BorderColor = System.Drawing.Color.Black;
            this.grpRadio.Controls.Add(this.cbRadio);
            this.grpRadio.Controls.Add(this.pbRadio);
            this.grpRadio.Location = new System.Drawing.Point(12, 100);
            this.grpRadio.Name = "grpRadio";
            this.grpRadio.Size = new System.Drawing.Size(342, 260);
            this.grpRadio.TabIndex = 2;
            this.grpRadio.TabStop = false;
            this.grpRadio.Text = "Radio";
            // 
            // cbRadio
            // 
            this.cbRadio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRadio.Index = 0;
            this.cbRadio.Items.AddRange(new object[] {
            "O2",
            "O2_CH",
            "O2_DEK",
            "O2_DEK_KeyPadMic",
            "O2_KeyPadMic",
            "O3",
            "O3_CH",
            "O3_DEK",
            "O5",
            "O5_CH",
            "O5_DEK",
            "O5_DEK_KeyPadMic",
            "O5_KeyPadMic",
            "O7",
            "O7_CH",
            "O7_DEK",
            "O7_DEK_KeyPadMic",
            "O7_KeyPadMic",
            "O9",
            "O9_CH",
            "O9_DEK",
            "O9_DEK_KeyPadMic",
            "O9_KeyPadMic"});
            this.cbRadio.Location = new System.Drawing.Point(12, 24);
            this.cbRadio.Name = "cbRadio";
            this.cbRadio.Size = new System.Drawing.Size(318, 21);
            this.cbRadio.TabIndex = 0;
            this.cbRadio.SelectedIndexChanged += new System.EventHandler(this.cbRadio_SelectedIndexChanged);
            // 
            // pbRadio
            // 
            this.pbRadio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbRadio.Image = global::SLIMProgrammer.Properties.Resources.SelectAbove_Radio;
            this.pbRadio.Location = new System.Drawing.Point(12, 56);
            this.pbRadio.Name = "pbRadio";
            this.pbRadio.Size = new System.Drawing.Size(318, 190);
            this.pbRadio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRadio.TabIndex = 1;
            this.pbRadio.TabStop = false;
            // 
            // grpSiren
            // 
            this.grpSiren.BorderColor = System.Drawing.Color.Black;
            this.grpSiren.Controls.Add(this.cbSiren);
            this.grpSiren.Controls.Add(this.pbSiren);
            this.grpSiren.Location = new System.Drawing.Point(366, 100);
            this.grpSiren.Name = "grpSiren";
            this.grpSiren.Size = new System.Drawing.Size(342, 260);
            this.grpSiren.TabIndex = 3;
            this.grpSiren.TabStop = false;
            this.grpSiren.Text = "Siren";
            // 
            // cbSiren
            // 
            this.cbSiren.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSiren.Index = 1;
            this.cbSiren.Items.AddRange(new object[] {
            "CanTrol_CanCom",
            "CenCom_Grey",
            "CenCom_Sapphire",
            "CenCom_Sapphire_FoMoCo",
            "MPC01",
            "MPC01_CH",
            "MPC02",
            "MPC02_CH",
            "MPC03",
            "MPC03_CH",
            "RLS",
            "RLS_3995",
            "RLS_3996",
            "RLS_3997",
            "RLS_3997R",
            "RLS_3998",
            "RLS_3998R",
            "RLS_3999",
            "RLS_3999R",
            "SmartSiren_GE",
            "SmartSiren_Platinum",
            "SmartSiren_PLATINUM_CH",
            "SmartSiren_SM",
            "SmartSiren_SM_CH",
            "SmartSiren_Vision",
            "SmartSiren_VISION_CH",
            "Z3",
            "Z3_CH"});
            this.cbSiren.Location = new System.Drawing.Point(12, 24);
            this.cbSiren.Name = "cbSiren";
            this.cbSiren.Size = new System.Drawing.Size(318, 21);
            this.cbSiren.TabIndex = 0;
            this.cbSiren.SelectedIndexChanged += new System.EventHandler(this.cbSiren_SelectedIndexChanged);
            // 
            // pbSiren
            // 
            this.pbSiren.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSiren.Image = global::SLIMProgrammer.Properties.Resources.SelectAbove_Siren;
            this.pbSiren.Location = new System.Drawing.Point(12, 56);
            this.pbSiren.Name = "pbSiren";
            this.pbSiren.Size = new System.Drawing.Size(318, 190);
            this.pbSiren.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbSiren.TabIndex = 1;
            this.pbSiren.TabStop = false;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.tsslResults});
            this.statusStrip.Location = new System.Drawing.Point(0, 378);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(720, 22);
            this.statusStrip.TabIndex = 4;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(605, 17);
            this.tsslStatus.Spring = true;
            this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsslResults
            // 
            this.tsslResults.Name = "tsslResults";
            this.tsslResults.Size = new System.Drawing.Size(100, 17);
            // 
            // ofdConfig
            // 
            this.ofdConfig.Filter = "Configuration files (*.cfg)|*.cfg|All files (*.*)|*.*";
            this.ofdConfig.Title = "Open Configuration";
            // 
            // sfdConfig
            // 
            this.sfdConfig.DefaultExt = "cfg";
            this.sfdConfig.Filter = "Configuration files (*.cfg)|*.cfg|All files (*.*)|*.*";
            this.sfdConfig.Title = "Save Configuration As";
            // 
            // ofdFirmware
            // 
            this.ofdFirmware.Filter = "Firmware files (*.bin)|*.bin|All files (*.*)|*.*";
            this.ofdFirmware.Title = "Update Firmware";
            // 
            // sfdFirmware
            // 
            this.sfdFirmware.DefaultExt = "bin";
            this.sfdFirmware.Filter = "Firmware files (*.bin)|*.bin|All files (*.*)|*.*";
            this.sfdFirmware.Title = "Save Firmware As";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 400);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.grpSiren);
            this.Controls.Add(this.grpRadio);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.toolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::SLIMProgrammer.Properties.Resources.Icon;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SLIM Programmer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.grpRadio.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRadio)).EndInit();
            this.grpSiren.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSiren)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbRead;
        private System.Windows.Forms.ToolStripButton tsbWrite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbUpdateFirmware;
        private System.Windows.Forms.ToolStripButton tsbReadFirmware;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.PictureBox pbLogo;
        private MyGroupBox grpRadio;
        private MyComboBox cbRadio;
        private System.Windows.Forms.PictureBox pbRadio;
        private MyGroupBox grpSiren;
        private MyComboBox cbSiren;
        private System.Windows.Forms.PictureBox pbSiren;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslResults;
        private System.Windows.Forms.OpenFileDialog ofdConfig;
        private System.Windows.Forms.SaveFileDialog sfdConfig;
        private System.Windows.Forms.OpenFileDialog ofdFirmware;
        private System.Windows.Forms.SaveFileDialog sfdFirmware;
    }
}
