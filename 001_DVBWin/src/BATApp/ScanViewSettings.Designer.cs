namespace ZALRINIA.Aplikacija.BATApp
{
    partial class ScanViewSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanViewSettings));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblWarn = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblT = new System.Windows.Forms.Label();
            this.pnlMinT = new System.Windows.Forms.Panel();
            this.numMinT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlWarnT = new System.Windows.Forms.Panel();
            this.numWarnT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlMaxT = new System.Windows.Forms.Panel();
            this.numMaxT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblAT = new System.Windows.Forms.Label();
            this.pnlMinAT = new System.Windows.Forms.Panel();
            this.numMinAT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlWarnAT = new System.Windows.Forms.Panel();
            this.numWarnAT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlMaxAT = new System.Windows.Forms.Panel();
            this.numMaxAT = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblmV = new System.Windows.Forms.Label();
            this.pnlMinmV = new System.Windows.Forms.Panel();
            this.numMinmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlWarnmV = new System.Windows.Forms.Panel();
            this.numWarnmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlMaxmV = new System.Windows.Forms.Panel();
            this.numMaxmV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblD = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.numMinD = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.pnlWarnD = new System.Windows.Forms.Panel();
            this.numWarnD = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.panel7 = new System.Windows.Forms.Panel();
            this.numMaxD = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cpbMin = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbWarn = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbMax = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblEmpty2 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlMinT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinT)).BeginInit();
            this.pnlWarnT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnT)).BeginInit();
            this.pnlMaxT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxT)).BeginInit();
            this.pnlMinAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinAT)).BeginInit();
            this.pnlWarnAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnAT)).BeginInit();
            this.pnlMaxAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAT)).BeginInit();
            this.pnlMinmV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinmV)).BeginInit();
            this.pnlWarnmV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnmV)).BeginInit();
            this.pnlMaxmV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxmV)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinD)).BeginInit();
            this.pnlWarnD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWarnD)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxD)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.lbl);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.lblWarn);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.lblT);
            this.flowLayoutPanel1.Controls.Add(this.pnlMinT);
            this.flowLayoutPanel1.Controls.Add(this.pnlWarnT);
            this.flowLayoutPanel1.Controls.Add(this.pnlMaxT);
            this.flowLayoutPanel1.Controls.Add(this.lblAT);
            this.flowLayoutPanel1.Controls.Add(this.pnlMinAT);
            this.flowLayoutPanel1.Controls.Add(this.pnlWarnAT);
            this.flowLayoutPanel1.Controls.Add(this.pnlMaxAT);
            this.flowLayoutPanel1.Controls.Add(this.lblmV);
            this.flowLayoutPanel1.Controls.Add(this.pnlMinmV);
            this.flowLayoutPanel1.Controls.Add(this.pnlWarnmV);
            this.flowLayoutPanel1.Controls.Add(this.pnlMaxmV);
            this.flowLayoutPanel1.Controls.Add(this.lblD);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Controls.Add(this.pnlWarnD);
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Controls.Add(this.label9);
            this.flowLayoutPanel1.Controls.Add(this.cpbMin);
            this.flowLayoutPanel1.Controls.Add(this.cpbWarn);
            this.flowLayoutPanel1.Controls.Add(this.cpbMax);
            this.flowLayoutPanel1.Controls.Add(this.lblEmpty2);
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Resize += new System.EventHandler(this.flowLayoutPanel1_Resize);
            // 
            // lbl
            // 
            resources.ApplyResources(this.lbl, "lbl");
            this.lbl.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lbl.Name = "lbl";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.label2.Name = "label2";
            // 
            // lblWarn
            // 
            resources.ApplyResources(this.lblWarn, "lblWarn");
            this.lblWarn.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lblWarn.Name = "lblWarn";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.label3.Name = "label3";
            // 
            // lblT
            // 
            resources.ApplyResources(this.lblT, "lblT");
            this.lblT.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lblT.Name = "lblT";
            // 
            // pnlMinT
            // 
            resources.ApplyResources(this.pnlMinT, "pnlMinT");
            this.pnlMinT.Controls.Add(this.numMinT);
            this.pnlMinT.Name = "pnlMinT";
            // 
            // numMinT
            // 
            resources.ApplyResources(this.numMinT, "numMinT");
            this.numMinT.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMinT.Name = "numMinT";
            this.numMinT.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numMinT_AfterChangeValue);
            // 
            // pnlWarnT
            // 
            resources.ApplyResources(this.pnlWarnT, "pnlWarnT");
            this.pnlWarnT.Controls.Add(this.numWarnT);
            this.pnlWarnT.Name = "pnlWarnT";
            // 
            // numWarnT
            // 
            resources.ApplyResources(this.numWarnT, "numWarnT");
            this.numWarnT.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numWarnT.Name = "numWarnT";
            this.numWarnT.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numWarnT_BeforeChangeValue);
            this.numWarnT.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numWarnT_AfterChangeValue);
            // 
            // pnlMaxT
            // 
            resources.ApplyResources(this.pnlMaxT, "pnlMaxT");
            this.pnlMaxT.Controls.Add(this.numMaxT);
            this.pnlMaxT.Name = "pnlMaxT";
            // 
            // numMaxT
            // 
            resources.ApplyResources(this.numMaxT, "numMaxT");
            this.numMaxT.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMaxT.Name = "numMaxT";
            this.numMaxT.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numMaxT_BeforeChangeValue);
            // 
            // lblAT
            // 
            resources.ApplyResources(this.lblAT, "lblAT");
            this.lblAT.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lblAT.Name = "lblAT";
            // 
            // pnlMinAT
            // 
            resources.ApplyResources(this.pnlMinAT, "pnlMinAT");
            this.pnlMinAT.Controls.Add(this.numMinAT);
            this.pnlMinAT.Name = "pnlMinAT";
            // 
            // numMinAT
            // 
            resources.ApplyResources(this.numMinAT, "numMinAT");
            this.numMinAT.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMinAT.Name = "numMinAT";
            this.numMinAT.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numMinAT_AfterChangeValue);
            // 
            // pnlWarnAT
            // 
            resources.ApplyResources(this.pnlWarnAT, "pnlWarnAT");
            this.pnlWarnAT.Controls.Add(this.numWarnAT);
            this.pnlWarnAT.Name = "pnlWarnAT";
            // 
            // numWarnAT
            // 
            resources.ApplyResources(this.numWarnAT, "numWarnAT");
            this.numWarnAT.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numWarnAT.Name = "numWarnAT";
            this.numWarnAT.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numWarnAT_BeforeChangeValue);
            this.numWarnAT.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numWarnAT_AfterChangeValue);
            // 
            // pnlMaxAT
            // 
            resources.ApplyResources(this.pnlMaxAT, "pnlMaxAT");
            this.pnlMaxAT.Controls.Add(this.numMaxAT);
            this.pnlMaxAT.Name = "pnlMaxAT";
            // 
            // numMaxAT
            // 
            resources.ApplyResources(this.numMaxAT, "numMaxAT");
            this.numMaxAT.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMaxAT.Name = "numMaxAT";
            this.numMaxAT.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numMaxAT_BeforeChangeValue);
            // 
            // lblmV
            // 
            resources.ApplyResources(this.lblmV, "lblmV");
            this.lblmV.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lblmV.Name = "lblmV";
            // 
            // pnlMinmV
            // 
            resources.ApplyResources(this.pnlMinmV, "pnlMinmV");
            this.pnlMinmV.Controls.Add(this.numMinmV);
            this.pnlMinmV.Name = "pnlMinmV";
            // 
            // numMinmV
            // 
            resources.ApplyResources(this.numMinmV, "numMinmV");
            this.numMinmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.numMinmV.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMinmV.Name = "numMinmV";
            this.numMinmV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numMinmV_AfterChangeValue);
            // 
            // pnlWarnmV
            // 
            resources.ApplyResources(this.pnlWarnmV, "pnlWarnmV");
            this.pnlWarnmV.Controls.Add(this.numWarnmV);
            this.pnlWarnmV.Name = "pnlWarnmV";
            // 
            // numWarnmV
            // 
            resources.ApplyResources(this.numWarnmV, "numWarnmV");
            this.numWarnmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.numWarnmV.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numWarnmV.Name = "numWarnmV";
            this.numWarnmV.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numWarnmV_BeforeChangeValue);
            this.numWarnmV.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numWarnmV_AfterChangeValue);
            // 
            // pnlMaxmV
            // 
            resources.ApplyResources(this.pnlMaxmV, "pnlMaxmV");
            this.pnlMaxmV.Controls.Add(this.numMaxmV);
            this.pnlMaxmV.Name = "pnlMaxmV";
            // 
            // numMaxmV
            // 
            resources.ApplyResources(this.numMaxmV, "numMaxmV");
            this.numMaxmV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.numMaxmV.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMaxmV.Name = "numMaxmV";
            this.numMaxmV.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numMaxmV_BeforeChangeValue);
            // 
            // lblD
            // 
            resources.ApplyResources(this.lblD, "lblD");
            this.lblD.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lblD.Name = "lblD";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.numMinD);
            this.panel5.Name = "panel5";
            // 
            // numMinD
            // 
            resources.ApplyResources(this.numMinD, "numMinD");
            this.numMinD.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.numMinD.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMinD.Name = "numMinD";
            this.numMinD.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numMinD_AfterChangeValue);
            // 
            // pnlWarnD
            // 
            resources.ApplyResources(this.pnlWarnD, "pnlWarnD");
            this.pnlWarnD.Controls.Add(this.numWarnD);
            this.pnlWarnD.Name = "pnlWarnD";
            // 
            // numWarnD
            // 
            resources.ApplyResources(this.numWarnD, "numWarnD");
            this.numWarnD.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.numWarnD.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numWarnD.Name = "numWarnD";
            this.numWarnD.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numWarnD_BeforeChangeValue);
            this.numWarnD.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numWarnD_AfterChangeValue);
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.numMaxD);
            this.panel7.Name = "panel7";
            // 
            // numMaxD
            // 
            resources.ApplyResources(this.numMaxD, "numMaxD");
            this.numMaxD.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(4);
            this.numMaxD.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.MouseOrKeyboard;
            this.numMaxD.Name = "numMaxD";
            this.numMaxD.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numMaxD_BeforeChangeValue);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.label9.Name = "label9";
            // 
            // cpbMin
            // 
            resources.ApplyResources(this.cpbMin, "cpbMin");
            this.cpbMin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbMin.BackColor = System.Drawing.SystemColors.Control;
            this.cpbMin.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.cpbMin.Image = ((System.Drawing.Image)(resources.GetObject("cpbMin.Image")));
            this.cpbMin.Name = "cpbMin";
            this.cpbMin.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbMin.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cpbMin.Tooltip = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            // 
            // cpbWarn
            // 
            resources.ApplyResources(this.cpbWarn, "cpbWarn");
            this.cpbWarn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbWarn.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.cpbWarn.Image = ((System.Drawing.Image)(resources.GetObject("cpbWarn.Image")));
            this.cpbWarn.Name = "cpbWarn";
            this.cpbWarn.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbWarn.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cpbWarn.Tooltip = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            // 
            // cpbMax
            // 
            resources.ApplyResources(this.cpbMax, "cpbMax");
            this.cpbMax.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbMax.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.cpbMax.Image = ((System.Drawing.Image)(resources.GetObject("cpbMax.Image")));
            this.cpbMax.Name = "cpbMax";
            this.cpbMax.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbMax.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cpbMax.Tooltip = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            // 
            // lblEmpty2
            // 
            resources.ApplyResources(this.lblEmpty2, "lblEmpty2");
            this.lblEmpty2.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.lblEmpty2.Name = "lblEmpty2";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ImageKey = global::ZALRINIA.Aplikacija.aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ScanViewSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ScanViewSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ScanViewSettings_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlMinT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMinT)).EndInit();
            this.pnlWarnT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numWarnT)).EndInit();
            this.pnlMaxT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxT)).EndInit();
            this.pnlMinAT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMinAT)).EndInit();
            this.pnlWarnAT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numWarnAT)).EndInit();
            this.pnlMaxAT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAT)).EndInit();
            this.pnlMinmV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMinmV)).EndInit();
            this.pnlWarnmV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numWarnmV)).EndInit();
            this.pnlMaxmV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxmV)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMinD)).EndInit();
            this.pnlWarnD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numWarnD)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblWarn;
        private System.Windows.Forms.Label lblT;
        private System.Windows.Forms.Panel pnlMinT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinT;
        private System.Windows.Forms.Panel pnlWarnT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnT;
        private System.Windows.Forms.Panel pnlMaxT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxT;
        private System.Windows.Forms.Label lblmV;
        private System.Windows.Forms.Panel pnlMinmV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinmV;
        private System.Windows.Forms.Panel pnlWarnmV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnmV;
        private System.Windows.Forms.Panel pnlMaxmV;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxmV;
        private System.Windows.Forms.Label lblD;
        private System.Windows.Forms.Panel panel5;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinD;
        private System.Windows.Forms.Panel pnlWarnD;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnD;
        private System.Windows.Forms.Panel panel7;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxD;
        private System.Windows.Forms.Label label9;
        private DevComponents.DotNetBar.ColorPickerButton cpbMin;
        private DevComponents.DotNetBar.ColorPickerButton cpbWarn;
        private DevComponents.DotNetBar.ColorPickerButton cpbMax;
        private System.Windows.Forms.Label lblEmpty2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label lblAT;
        private System.Windows.Forms.Panel pnlMinAT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinAT;
        private System.Windows.Forms.Panel pnlWarnAT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numWarnAT;
        private System.Windows.Forms.Panel pnlMaxAT;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMaxAT;
    }
}
