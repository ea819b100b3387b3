namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    partial class IBARScanPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IBARScanPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pbIBARImport = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblIBARStatus = new System.Windows.Forms.Label();
            this.numUpDownStringNumber = new System.Windows.Forms.NumericUpDown();
            this.lblStringNumber = new System.Windows.Forms.Label();
            this.btnDownload = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvDownload = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.btnImport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStringNumber)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.pbIBARImport);
            this.panel2.Controls.Add(this.lblIBARStatus);
            this.panel2.Controls.Add(this.numUpDownStringNumber);
            this.panel2.Controls.Add(this.lblStringNumber);
            this.panel2.Controls.Add(this.btnDownload);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Name = "panel2";
            // 
            // pbIBARImport
            // 
            resources.ApplyResources(this.pbIBARImport, "pbIBARImport");
            this.pbIBARImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbIBARImport.Name = "pbIBARImport";
            this.pbIBARImport.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbIBARImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblIBARStatus
            // 
            resources.ApplyResources(this.lblIBARStatus, "lblIBARStatus");
            this.lblIBARStatus.Name = "lblIBARStatus";
            // 
            // numUpDownStringNumber
            // 
            resources.ApplyResources(this.numUpDownStringNumber, "numUpDownStringNumber");
            this.numUpDownStringNumber.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numUpDownStringNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownStringNumber.Name = "numUpDownStringNumber";
            this.numUpDownStringNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblStringNumber
            // 
            resources.ApplyResources(this.lblStringNumber, "lblStringNumber");
            this.lblStringNumber.Name = "lblStringNumber";
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.BackColor = System.Drawing.SystemColors.Control;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownloadLast_Click);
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
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDownload.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDownload.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvDownload.Name = "dgvDownload";
            this.dgvDownload.RowHeadersVisible = false;
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.BackColor = System.Drawing.SystemColors.Control;
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click_1);
            // 
            // IBARScanPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "IBARScanPanel";
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStringNumber)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown numUpDownStringNumber;
        private System.Windows.Forms.Label lblStringNumber;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvDownload;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Label lblIBARStatus;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbIBARImport;
    }
}
