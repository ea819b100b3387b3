namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    partial class BVRScanPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BVRScanPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.flowBVRStatus = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStatusBVR = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblStatusBVR2 = new System.Windows.Forms.Label();
            this.pbDownload = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.tbBVRScan = new System.Windows.Forms.TabControl();
            this.tabPageOnlineScanBVR = new System.Windows.Forms.TabPage();
            this.lblCapacity = new System.Windows.Forms.Label();
            this.btnStopBVR22 = new System.Windows.Forms.Button();
            this.btnStartBVR22 = new System.Windows.Forms.Button();
            this.tbSampleRate = new System.Windows.Forms.TextBox();
            this.tbCapacity = new System.Windows.Forms.TextBox();
            this.tbTestDuration = new System.Windows.Forms.TextBox();
            this.tbStringCurrent = new System.Windows.Forms.TextBox();
            this.tbStringVoltage = new System.Windows.Forms.TextBox();
            this.lblSampleRate = new System.Windows.Forms.Label();
            this.lblTestDuration = new System.Windows.Forms.Label();
            this.lblStringCurrent = new System.Windows.Forms.Label();
            this.lblStringVoltage = new System.Windows.Forms.Label();
            this.tbOnlineMode = new System.Windows.Forms.TabPage();
            this.panelOnline = new System.Windows.Forms.Panel();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnNewScan = new System.Windows.Forms.Button();
            this.tbCellVoltage = new System.Windows.Forms.TextBox();
            this.tbCellNo1 = new System.Windows.Forms.TextBox();
            this.tbStringNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbScanNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbOfflineMode = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDownloadLast = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDownload = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Chk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TestName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGetNew = new System.Windows.Forms.Button();
            this.tbCPMode = new System.Windows.Forms.TabPage();
            this.tbCPValue = new System.Windows.Forms.TextBox();
            this.btnStopCP = new System.Windows.Forms.Button();
            this.btnStartCP = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowBVRStatus.SuspendLayout();
            this.tbBVRScan.SuspendLayout();
            this.tabPageOnlineScanBVR.SuspendLayout();
            this.tbOnlineMode.SuspendLayout();
            this.panelOnline.SuspendLayout();
            this.tbOfflineMode.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).BeginInit();
            this.tbCPMode.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowBVRStatus
            // 
            resources.ApplyResources(this.flowBVRStatus, "flowBVRStatus");
            this.flowBVRStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.flowBVRStatus.Controls.Add(this.lblStatusBVR);
            this.flowBVRStatus.Controls.Add(this.label5);
            this.flowBVRStatus.Controls.Add(this.lblStatusBVR2);
            this.flowBVRStatus.Controls.Add(this.pbDownload);
            this.flowBVRStatus.Name = "flowBVRStatus";
            // 
            // lblStatusBVR
            // 
            resources.ApplyResources(this.lblStatusBVR, "lblStatusBVR");
            this.lblStatusBVR.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblStatusBVR.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblStatusBVR.Name = "lblStatusBVR";
            this.lblStatusBVR.TextChanged += new System.EventHandler(this.lblStatusBVR_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Name = "label5";
            // 
            // lblStatusBVR2
            // 
            resources.ApplyResources(this.lblStatusBVR2, "lblStatusBVR2");
            this.lblStatusBVR2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblStatusBVR2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblStatusBVR2.Name = "lblStatusBVR2";
            this.lblStatusBVR2.TextChanged += new System.EventHandler(this.lblStatusBVR2_TextChanged);
            // 
            // pbDownload
            // 
            resources.ApplyResources(this.pbDownload, "pbDownload");
            this.pbDownload.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbDownload.MarqueeAnimationSpeed = 50;
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbDownload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pbDownload.TextVisible = true;
            // 
            // tbBVRScan
            // 
            resources.ApplyResources(this.tbBVRScan, "tbBVRScan");
            this.tbBVRScan.Controls.Add(this.tabPageOnlineScanBVR);
            this.tbBVRScan.Controls.Add(this.tbOnlineMode);
            this.tbBVRScan.Controls.Add(this.tbOfflineMode);
            this.tbBVRScan.Controls.Add(this.tbCPMode);
            this.tbBVRScan.Name = "tbBVRScan";
            this.tbBVRScan.SelectedIndex = 0;
            // 
            // tabPageOnlineScanBVR
            // 
            resources.ApplyResources(this.tabPageOnlineScanBVR, "tabPageOnlineScanBVR");
            this.tabPageOnlineScanBVR.Controls.Add(this.lblCapacity);
            this.tabPageOnlineScanBVR.Controls.Add(this.btnStopBVR22);
            this.tabPageOnlineScanBVR.Controls.Add(this.btnStartBVR22);
            this.tabPageOnlineScanBVR.Controls.Add(this.tbSampleRate);
            this.tabPageOnlineScanBVR.Controls.Add(this.tbCapacity);
            this.tabPageOnlineScanBVR.Controls.Add(this.tbTestDuration);
            this.tabPageOnlineScanBVR.Controls.Add(this.tbStringCurrent);
            this.tabPageOnlineScanBVR.Controls.Add(this.tbStringVoltage);
            this.tabPageOnlineScanBVR.Controls.Add(this.lblSampleRate);
            this.tabPageOnlineScanBVR.Controls.Add(this.lblTestDuration);
            this.tabPageOnlineScanBVR.Controls.Add(this.lblStringCurrent);
            this.tabPageOnlineScanBVR.Controls.Add(this.lblStringVoltage);
            this.tabPageOnlineScanBVR.Name = "tabPageOnlineScanBVR";
            this.tabPageOnlineScanBVR.UseVisualStyleBackColor = true;
            // 
            // lblCapacity
            // 
            resources.ApplyResources(this.lblCapacity, "lblCapacity");
            this.lblCapacity.Name = "lblCapacity";
            // 
            // btnStopBVR22
            // 
            resources.ApplyResources(this.btnStopBVR22, "btnStopBVR22");
            this.btnStopBVR22.BackColor = System.Drawing.SystemColors.Control;
            this.btnStopBVR22.Name = "btnStopBVR22";
            this.btnStopBVR22.UseCompatibleTextRendering = true;
            this.btnStopBVR22.UseVisualStyleBackColor = false;
            this.btnStopBVR22.Click += new System.EventHandler(this.btnStopCP_Click);
            // 
            // btnStartBVR22
            // 
            resources.ApplyResources(this.btnStartBVR22, "btnStartBVR22");
            this.btnStartBVR22.BackColor = System.Drawing.SystemColors.Control;
            this.btnStartBVR22.Name = "btnStartBVR22";
            this.btnStartBVR22.UseCompatibleTextRendering = true;
            this.btnStartBVR22.UseVisualStyleBackColor = false;
            this.btnStartBVR22.Click += new System.EventHandler(this.btnStartCurrent_Click);
            // 
            // tbSampleRate
            // 
            resources.ApplyResources(this.tbSampleRate, "tbSampleRate");
            this.tbSampleRate.Name = "tbSampleRate";
            this.tbSampleRate.ReadOnly = true;
            // 
            // tbCapacity
            // 
            resources.ApplyResources(this.tbCapacity, "tbCapacity");
            this.tbCapacity.Name = "tbCapacity";
            this.tbCapacity.ReadOnly = true;
            // 
            // tbTestDuration
            // 
            resources.ApplyResources(this.tbTestDuration, "tbTestDuration");
            this.tbTestDuration.Name = "tbTestDuration";
            this.tbTestDuration.ReadOnly = true;
            // 
            // tbStringCurrent
            // 
            resources.ApplyResources(this.tbStringCurrent, "tbStringCurrent");
            this.tbStringCurrent.Name = "tbStringCurrent";
            this.tbStringCurrent.ReadOnly = true;
            // 
            // tbStringVoltage
            // 
            resources.ApplyResources(this.tbStringVoltage, "tbStringVoltage");
            this.tbStringVoltage.Name = "tbStringVoltage";
            this.tbStringVoltage.ReadOnly = true;
            // 
            // lblSampleRate
            // 
            resources.ApplyResources(this.lblSampleRate, "lblSampleRate");
            this.lblSampleRate.Name = "lblSampleRate";
            // 
            // lblTestDuration
            // 
            resources.ApplyResources(this.lblTestDuration, "lblTestDuration");
            this.lblTestDuration.Name = "lblTestDuration";
            // 
            // lblStringCurrent
            // 
            resources.ApplyResources(this.lblStringCurrent, "lblStringCurrent");
            this.lblStringCurrent.Name = "lblStringCurrent";
            // 
            // lblStringVoltage
            // 
            resources.ApplyResources(this.lblStringVoltage, "lblStringVoltage");
            this.lblStringVoltage.Name = "lblStringVoltage";
            // 
            // tbOnlineMode
            // 
            resources.ApplyResources(this.tbOnlineMode, "tbOnlineMode");
            this.tbOnlineMode.Controls.Add(this.panelOnline);
            this.tbOnlineMode.Name = "tbOnlineMode";
            this.tbOnlineMode.UseVisualStyleBackColor = true;
            // 
            // panelOnline
            // 
            resources.ApplyResources(this.panelOnline, "panelOnline");
            this.panelOnline.Controls.Add(this.btnEnd);
            this.panelOnline.Controls.Add(this.btnNewScan);
            this.panelOnline.Controls.Add(this.tbCellVoltage);
            this.panelOnline.Controls.Add(this.tbCellNo1);
            this.panelOnline.Controls.Add(this.tbStringNo);
            this.panelOnline.Controls.Add(this.label3);
            this.panelOnline.Controls.Add(this.tbScanNo);
            this.panelOnline.Controls.Add(this.label2);
            this.panelOnline.Controls.Add(this.label1);
            this.panelOnline.Name = "panelOnline";
            // 
            // btnEnd
            // 
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.BackColor = System.Drawing.SystemColors.Control;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.UseCompatibleTextRendering = true;
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnNewScan
            // 
            resources.ApplyResources(this.btnNewScan, "btnNewScan");
            this.btnNewScan.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewScan.Name = "btnNewScan";
            this.btnNewScan.UseCompatibleTextRendering = true;
            this.btnNewScan.UseVisualStyleBackColor = false;
            this.btnNewScan.Click += new System.EventHandler(this.btnNewScan_Click);
            // 
            // tbCellVoltage
            // 
            resources.ApplyResources(this.tbCellVoltage, "tbCellVoltage");
            this.tbCellVoltage.Name = "tbCellVoltage";
            // 
            // tbCellNo1
            // 
            resources.ApplyResources(this.tbCellNo1, "tbCellNo1");
            this.tbCellNo1.Name = "tbCellNo1";
            // 
            // tbStringNo
            // 
            resources.ApplyResources(this.tbStringNo, "tbStringNo");
            this.tbStringNo.Name = "tbStringNo";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbScanNo
            // 
            resources.ApplyResources(this.tbScanNo, "tbScanNo");
            this.tbScanNo.Name = "tbScanNo";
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
            // tbOfflineMode
            // 
            resources.ApplyResources(this.tbOfflineMode, "tbOfflineMode");
            this.tbOfflineMode.Controls.Add(this.panel2);
            this.tbOfflineMode.Name = "tbOfflineMode";
            this.tbOfflineMode.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnDownloadLast);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.btnGetNew);
            this.panel2.Name = "panel2";
            // 
            // btnDownloadLast
            // 
            resources.ApplyResources(this.btnDownloadLast, "btnDownloadLast");
            this.btnDownloadLast.BackColor = System.Drawing.SystemColors.Control;
            this.btnDownloadLast.Name = "btnDownloadLast";
            this.btnDownloadLast.UseVisualStyleBackColor = false;
            this.btnDownloadLast.Click += new System.EventHandler(this.btnDownloadLast_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.dgvDownload);
            this.panel1.Name = "panel1";
            // 
            // dgvDownload
            // 
            resources.ApplyResources(this.dgvDownload, "dgvDownload");
            this.dgvDownload.AllowUserToAddRows = false;
            this.dgvDownload.AllowUserToDeleteRows = false;
            this.dgvDownload.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDownload.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDownload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Chk,
            this.TestName,
            this.Column1,
            this.Column2,
            this.Type,
            this.DateTimeColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDownload.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDownload.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvDownload.Name = "dgvDownload";
            this.dgvDownload.RowHeadersVisible = false;
            this.dgvDownload.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDownload_CellContentClick);
            this.dgvDownload.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDownload_CellValueChanged);
            // 
            // Chk
            // 
            this.Chk.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Chk.FillWeight = 1F;
            resources.ApplyResources(this.Chk, "Chk");
            this.Chk.Name = "Chk";
            // 
            // TestName
            // 
            this.TestName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.TestName.FillWeight = 1F;
            resources.ApplyResources(this.TestName, "TestName");
            this.TestName.Name = "TestName";
            this.TestName.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column1.FillWeight = 1F;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column2.FillWeight = 1F;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // Type
            // 
            this.Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Type.FillWeight = 1F;
            resources.ApplyResources(this.Type, "Type");
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // DateTimeColumn
            // 
            this.DateTimeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.DateTimeColumn, "DateTimeColumn");
            this.DateTimeColumn.Name = "DateTimeColumn";
            this.DateTimeColumn.ReadOnly = true;
            // 
            // btnGetNew
            // 
            resources.ApplyResources(this.btnGetNew, "btnGetNew");
            this.btnGetNew.BackColor = System.Drawing.SystemColors.Control;
            this.btnGetNew.Name = "btnGetNew";
            this.btnGetNew.UseVisualStyleBackColor = false;
            this.btnGetNew.Click += new System.EventHandler(this.btnGetNew_Click);
            // 
            // tbCPMode
            // 
            resources.ApplyResources(this.tbCPMode, "tbCPMode");
            this.tbCPMode.Controls.Add(this.tbCPValue);
            this.tbCPMode.Controls.Add(this.btnStopCP);
            this.tbCPMode.Controls.Add(this.btnStartCP);
            this.tbCPMode.Controls.Add(this.label4);
            this.tbCPMode.Name = "tbCPMode";
            this.tbCPMode.UseVisualStyleBackColor = true;
            // 
            // tbCPValue
            // 
            resources.ApplyResources(this.tbCPValue, "tbCPValue");
            this.tbCPValue.Name = "tbCPValue";
            // 
            // btnStopCP
            // 
            resources.ApplyResources(this.btnStopCP, "btnStopCP");
            this.btnStopCP.BackColor = System.Drawing.SystemColors.Control;
            this.btnStopCP.Name = "btnStopCP";
            this.btnStopCP.UseCompatibleTextRendering = true;
            this.btnStopCP.UseVisualStyleBackColor = false;
            this.btnStopCP.Click += new System.EventHandler(this.btnStopCP_Click);
            // 
            // btnStartCP
            // 
            resources.ApplyResources(this.btnStartCP, "btnStartCP");
            this.btnStartCP.BackColor = System.Drawing.SystemColors.Control;
            this.btnStartCP.Name = "btnStartCP";
            this.btnStartCP.UseCompatibleTextRendering = true;
            this.btnStartCP.UseVisualStyleBackColor = false;
            this.btnStartCP.Click += new System.EventHandler(this.btnStartCurrent_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.tbBVRScan);
            this.groupBox1.Controls.Add(this.flowBVRStatus);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // BVRScanPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "BVRScanPanel";
            this.flowBVRStatus.ResumeLayout(false);
            this.flowBVRStatus.PerformLayout();
            this.tbBVRScan.ResumeLayout(false);
            this.tabPageOnlineScanBVR.ResumeLayout(false);
            this.tabPageOnlineScanBVR.PerformLayout();
            this.tbOnlineMode.ResumeLayout(false);
            this.panelOnline.ResumeLayout(false);
            this.panelOnline.PerformLayout();
            this.tbOfflineMode.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).EndInit();
            this.tbCPMode.ResumeLayout(false);
            this.tbCPMode.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowBVRStatus;
        private System.Windows.Forms.Label lblStatusBVR;
        private System.Windows.Forms.TabControl tbBVRScan;
        private System.Windows.Forms.TabPage tbOnlineMode;
        private System.Windows.Forms.TabPage tbOfflineMode;
        private System.Windows.Forms.Panel panelOnline;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnNewScan;
        private System.Windows.Forms.TextBox tbCellVoltage;
        private System.Windows.Forms.TextBox tbCellNo1;
        private System.Windows.Forms.TextBox tbStringNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbScanNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvDownload;
        private System.Windows.Forms.Button btnGetNew;
        private System.Windows.Forms.Button btnDownloadLast;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tbCPMode;
        private System.Windows.Forms.Button btnStopCP;
        private System.Windows.Forms.Button btnStartCP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCPValue;
        private System.Windows.Forms.Label lblStatusBVR2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbDownload;
        private System.Windows.Forms.TabPage tabPageOnlineScanBVR;
        private System.Windows.Forms.TextBox tbStringVoltage;
        private System.Windows.Forms.TextBox tbSampleRate;
        private System.Windows.Forms.TextBox tbTestDuration;
        private System.Windows.Forms.TextBox tbStringCurrent;
        private System.Windows.Forms.Label lblSampleRate;
        private System.Windows.Forms.Label lblTestDuration;
        private System.Windows.Forms.Label lblStringCurrent;
        private System.Windows.Forms.Label lblStringVoltage;
        private System.Windows.Forms.Button btnStartBVR22;
        private System.Windows.Forms.Button btnStopBVR22;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Chk;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTimeColumn;
        private System.Windows.Forms.Label lblCapacity;
        private System.Windows.Forms.TextBox tbCapacity;
    }
}
