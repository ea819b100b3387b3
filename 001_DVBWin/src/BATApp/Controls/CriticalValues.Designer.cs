namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    partial class CriticalValues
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CriticalValues));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbLowestCellVoltage = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTableV = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.gbHighestIntercell = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTablemV = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.gbHighestCellTemperatures = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTableT = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.gbHighestInternalResistance = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTableIbarR = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.gbLowestIBARCellTemp = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTableIbarT = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.gbIBARConductance = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTableIbarG = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.gbLowestIBARCellVoltage = new System.Windows.Forms.GroupBox();
            this.dgvCriticalTableIbarV = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.gbLowestCellVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableV)).BeginInit();
            this.gbHighestIntercell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTablemV)).BeginInit();
            this.gbHighestCellTemperatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableT)).BeginInit();
            this.gbHighestInternalResistance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarR)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            this.gbLowestIBARCellTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarT)).BeginInit();
            this.gbIBARConductance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarG)).BeginInit();
            this.gbLowestIBARCellVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarV)).BeginInit();
            this.SuspendLayout();
            // 
            // gbLowestCellVoltage
            // 
            resources.ApplyResources(this.gbLowestCellVoltage, "gbLowestCellVoltage");
            this.gbLowestCellVoltage.Controls.Add(this.dgvCriticalTableV);
            this.gbLowestCellVoltage.Name = "gbLowestCellVoltage";
            this.gbLowestCellVoltage.TabStop = false;
            // 
            // dgvCriticalTableV
            // 
            resources.ApplyResources(this.dgvCriticalTableV, "dgvCriticalTableV");
            this.dgvCriticalTableV.AllowUserToAddRows = false;
            this.dgvCriticalTableV.AllowUserToDeleteRows = false;
            this.dgvCriticalTableV.AllowUserToResizeColumns = false;
            this.dgvCriticalTableV.AllowUserToResizeRows = false;
            this.dgvCriticalTableV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTableV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTableV.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCriticalTableV.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTableV.Name = "dgvCriticalTableV";
            this.dgvCriticalTableV.ReadOnly = true;
            this.dgvCriticalTableV.RowHeadersVisible = false;
            this.dgvCriticalTableV.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTableV.DataSourceChanged += new System.EventHandler(this.dgvCriticalTableV_DataSourceChanged);
            this.dgvCriticalTableV.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTableV_CellFormatting);
            // 
            // gbHighestIntercell
            // 
            resources.ApplyResources(this.gbHighestIntercell, "gbHighestIntercell");
            this.gbHighestIntercell.Controls.Add(this.dgvCriticalTablemV);
            this.gbHighestIntercell.Name = "gbHighestIntercell";
            this.gbHighestIntercell.TabStop = false;
            // 
            // dgvCriticalTablemV
            // 
            resources.ApplyResources(this.dgvCriticalTablemV, "dgvCriticalTablemV");
            this.dgvCriticalTablemV.AllowUserToAddRows = false;
            this.dgvCriticalTablemV.AllowUserToDeleteRows = false;
            this.dgvCriticalTablemV.AllowUserToResizeColumns = false;
            this.dgvCriticalTablemV.AllowUserToResizeRows = false;
            this.dgvCriticalTablemV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTablemV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTablemV.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCriticalTablemV.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTablemV.Name = "dgvCriticalTablemV";
            this.dgvCriticalTablemV.ReadOnly = true;
            this.dgvCriticalTablemV.RowHeadersVisible = false;
            this.dgvCriticalTablemV.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTablemV.DataSourceChanged += new System.EventHandler(this.dgvCriticalTablemV_DataSourceChanged);
            this.dgvCriticalTablemV.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTablemV_CellFormatting);
            // 
            // gbHighestCellTemperatures
            // 
            resources.ApplyResources(this.gbHighestCellTemperatures, "gbHighestCellTemperatures");
            this.gbHighestCellTemperatures.Controls.Add(this.dgvCriticalTableT);
            this.gbHighestCellTemperatures.Name = "gbHighestCellTemperatures";
            this.gbHighestCellTemperatures.TabStop = false;
            // 
            // dgvCriticalTableT
            // 
            resources.ApplyResources(this.dgvCriticalTableT, "dgvCriticalTableT");
            this.dgvCriticalTableT.AllowUserToAddRows = false;
            this.dgvCriticalTableT.AllowUserToDeleteRows = false;
            this.dgvCriticalTableT.AllowUserToResizeColumns = false;
            this.dgvCriticalTableT.AllowUserToResizeRows = false;
            this.dgvCriticalTableT.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTableT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTableT.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCriticalTableT.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTableT.Name = "dgvCriticalTableT";
            this.dgvCriticalTableT.ReadOnly = true;
            this.dgvCriticalTableT.RowHeadersVisible = false;
            this.dgvCriticalTableT.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTableT.DataSourceChanged += new System.EventHandler(this.dgvCriticalTableT_DataSourceChanged);
            this.dgvCriticalTableT.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTableT_CellFormatting);
            // 
            // gbHighestInternalResistance
            // 
            resources.ApplyResources(this.gbHighestInternalResistance, "gbHighestInternalResistance");
            this.gbHighestInternalResistance.Controls.Add(this.dgvCriticalTableIbarR);
            this.gbHighestInternalResistance.Name = "gbHighestInternalResistance";
            this.gbHighestInternalResistance.TabStop = false;
            // 
            // dgvCriticalTableIbarR
            // 
            resources.ApplyResources(this.dgvCriticalTableIbarR, "dgvCriticalTableIbarR");
            this.dgvCriticalTableIbarR.AllowUserToAddRows = false;
            this.dgvCriticalTableIbarR.AllowUserToDeleteRows = false;
            this.dgvCriticalTableIbarR.AllowUserToResizeColumns = false;
            this.dgvCriticalTableIbarR.AllowUserToResizeRows = false;
            this.dgvCriticalTableIbarR.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTableIbarR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTableIbarR.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvCriticalTableIbarR.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTableIbarR.Name = "dgvCriticalTableIbarR";
            this.dgvCriticalTableIbarR.ReadOnly = true;
            this.dgvCriticalTableIbarR.RowHeadersVisible = false;
            this.dgvCriticalTableIbarR.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTableIbarR.ShowRowErrors = false;
            this.dgvCriticalTableIbarR.DataSourceChanged += new System.EventHandler(this.dgvCriticalTableIbarR_DataSourceChanged);
            this.dgvCriticalTableIbarR.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTableIbarR_CellFormatting);
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Controls.Add(this.gbLowestIBARCellTemp);
            this.flowLayoutPanel.Controls.Add(this.gbHighestCellTemperatures);
            this.flowLayoutPanel.Controls.Add(this.gbHighestInternalResistance);
            this.flowLayoutPanel.Controls.Add(this.gbIBARConductance);
            this.flowLayoutPanel.Controls.Add(this.gbHighestIntercell);
            this.flowLayoutPanel.Controls.Add(this.gbLowestIBARCellVoltage);
            this.flowLayoutPanel.Controls.Add(this.gbLowestCellVoltage);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // gbLowestIBARCellTemp
            // 
            resources.ApplyResources(this.gbLowestIBARCellTemp, "gbLowestIBARCellTemp");
            this.gbLowestIBARCellTemp.Controls.Add(this.dgvCriticalTableIbarT);
            this.gbLowestIBARCellTemp.Name = "gbLowestIBARCellTemp";
            this.gbLowestIBARCellTemp.TabStop = false;
            // 
            // dgvCriticalTableIbarT
            // 
            resources.ApplyResources(this.dgvCriticalTableIbarT, "dgvCriticalTableIbarT");
            this.dgvCriticalTableIbarT.AllowUserToAddRows = false;
            this.dgvCriticalTableIbarT.AllowUserToDeleteRows = false;
            this.dgvCriticalTableIbarT.AllowUserToResizeColumns = false;
            this.dgvCriticalTableIbarT.AllowUserToResizeRows = false;
            this.dgvCriticalTableIbarT.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTableIbarT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTableIbarT.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvCriticalTableIbarT.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTableIbarT.Name = "dgvCriticalTableIbarT";
            this.dgvCriticalTableIbarT.ReadOnly = true;
            this.dgvCriticalTableIbarT.RowHeadersVisible = false;
            this.dgvCriticalTableIbarT.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTableIbarT.DataSourceChanged += new System.EventHandler(this.dgvCriticalTableIbarT_DataSourceChanged);
            this.dgvCriticalTableIbarT.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTableIbarT_CellFormatting);
            // 
            // gbIBARConductance
            // 
            resources.ApplyResources(this.gbIBARConductance, "gbIBARConductance");
            this.gbIBARConductance.Controls.Add(this.dgvCriticalTableIbarG);
            this.gbIBARConductance.Name = "gbIBARConductance";
            this.gbIBARConductance.TabStop = false;
            // 
            // dgvCriticalTableIbarG
            // 
            resources.ApplyResources(this.dgvCriticalTableIbarG, "dgvCriticalTableIbarG");
            this.dgvCriticalTableIbarG.AllowUserToAddRows = false;
            this.dgvCriticalTableIbarG.AllowUserToDeleteRows = false;
            this.dgvCriticalTableIbarG.AllowUserToResizeColumns = false;
            this.dgvCriticalTableIbarG.AllowUserToResizeRows = false;
            this.dgvCriticalTableIbarG.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTableIbarG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTableIbarG.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvCriticalTableIbarG.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTableIbarG.Name = "dgvCriticalTableIbarG";
            this.dgvCriticalTableIbarG.ReadOnly = true;
            this.dgvCriticalTableIbarG.RowHeadersVisible = false;
            this.dgvCriticalTableIbarG.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTableIbarG.DataSourceChanged += new System.EventHandler(this.dgvCriticalTableIbarG_DataSourceChanged);
            this.dgvCriticalTableIbarG.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTableIbarG_CellFormatting);
            // 
            // gbLowestIBARCellVoltage
            // 
            resources.ApplyResources(this.gbLowestIBARCellVoltage, "gbLowestIBARCellVoltage");
            this.gbLowestIBARCellVoltage.Controls.Add(this.dgvCriticalTableIbarV);
            this.gbLowestIBARCellVoltage.Name = "gbLowestIBARCellVoltage";
            this.gbLowestIBARCellVoltage.TabStop = false;
            // 
            // dgvCriticalTableIbarV
            // 
            resources.ApplyResources(this.dgvCriticalTableIbarV, "dgvCriticalTableIbarV");
            this.dgvCriticalTableIbarV.AllowUserToAddRows = false;
            this.dgvCriticalTableIbarV.AllowUserToDeleteRows = false;
            this.dgvCriticalTableIbarV.AllowUserToResizeColumns = false;
            this.dgvCriticalTableIbarV.AllowUserToResizeRows = false;
            this.dgvCriticalTableIbarV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCriticalTableIbarV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCriticalTableIbarV.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvCriticalTableIbarV.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCriticalTableIbarV.Name = "dgvCriticalTableIbarV";
            this.dgvCriticalTableIbarV.ReadOnly = true;
            this.dgvCriticalTableIbarV.RowHeadersVisible = false;
            this.dgvCriticalTableIbarV.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.Default;
            this.dgvCriticalTableIbarV.DataSourceChanged += new System.EventHandler(this.dgvCriticalTableIbarV_DataSourceChanged);
            this.dgvCriticalTableIbarV.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriticalTableIbarV_CellFormatting);
            // 
            // CriticalValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "CriticalValues";
            this.gbLowestCellVoltage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableV)).EndInit();
            this.gbHighestIntercell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTablemV)).EndInit();
            this.gbHighestCellTemperatures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableT)).EndInit();
            this.gbHighestInternalResistance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarR)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            this.gbLowestIBARCellTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarT)).EndInit();
            this.gbIBARConductance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarG)).EndInit();
            this.gbLowestIBARCellVoltage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCriticalTableIbarV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.GroupBox gbLowestCellVoltage;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTableV;
        public System.Windows.Forms.GroupBox gbHighestIntercell;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTablemV;
        public System.Windows.Forms.GroupBox gbHighestCellTemperatures;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTableT;
        public System.Windows.Forms.GroupBox gbHighestInternalResistance;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTableIbarR;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        public System.Windows.Forms.GroupBox gbLowestIBARCellVoltage;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTableIbarV;
        public System.Windows.Forms.GroupBox gbLowestIBARCellTemp;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTableIbarT;
        public System.Windows.Forms.GroupBox gbIBARConductance;
        public DevComponents.DotNetBar.Controls.DataGridViewX dgvCriticalTableIbarG;
    }
}
