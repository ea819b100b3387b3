namespace ZALRINIA.Aplikacija.BATApp
{
    partial class PauseMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PauseMenu));
            this.numAlarmString = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblStringWarning = new System.Windows.Forms.Label();
            this.lblStringEnd = new System.Windows.Forms.Label();
            this.lblTest = new System.Windows.Forms.Label();
            this.numEndString = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblStringUnit = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCellWarning = new System.Windows.Forms.Label();
            this.numAlarmCell = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblCellUnit = new System.Windows.Forms.Label();
            this.lblCellEnd = new System.Windows.Forms.Label();
            this.numEndCell = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.numValue = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lbShowing = new System.Windows.Forms.ListBox();
            this.lbNotShowing = new System.Windows.Forms.ListBox();
            this.btnNotShow = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numStringMax = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numCellMax = new NationalInstruments.UI.WindowsForms.NumericEdit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlarmString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndString)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAlarmCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStringMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellMax)).BeginInit();
            this.SuspendLayout();
            // 
            // numAlarmString
            // 
            this.numAlarmString.CoercionInterval = 0.01D;
            resources.ApplyResources(this.numAlarmString, "numAlarmString");
            this.numAlarmString.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numAlarmString.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numAlarmString.Name = "numAlarmString";
            this.numAlarmString.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numAlarmString.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            this.numAlarmString.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numAlarmString_BeforeChangeValue);
            this.numAlarmString.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numAlarmString_AfterChangeValue);
            // 
            // lblStringWarning
            // 
            resources.ApplyResources(this.lblStringWarning, "lblStringWarning");
            this.lblStringWarning.Name = "lblStringWarning";
            // 
            // lblStringEnd
            // 
            resources.ApplyResources(this.lblStringEnd, "lblStringEnd");
            this.lblStringEnd.Name = "lblStringEnd";
            // 
            // lblTest
            // 
            resources.ApplyResources(this.lblTest, "lblTest");
            this.lblTest.Name = "lblTest";
            // 
            // numEndString
            // 
            this.numEndString.CoercionInterval = 0.01D;
            resources.ApplyResources(this.numEndString, "numEndString");
            this.numEndString.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numEndString.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numEndString.Name = "numEndString";
            this.numEndString.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numEndString.Range = new NationalInstruments.UI.Range(5.25D, double.PositiveInfinity);
            this.numEndString.Value = 5.25D;
            this.numEndString.ValueChanged += new System.EventHandler(this.numEnd_ValueChanged);
            this.numEndString.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numEndString_AfterChangeValue);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.lblDuration.Name = "lblDuration";
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStringUnit
            // 
            resources.ApplyResources(this.lblStringUnit, "lblStringUnit");
            this.lblStringUnit.Name = "lblStringUnit";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblStringWarning);
            this.flowLayoutPanel1.Controls.Add(this.numAlarmString);
            this.flowLayoutPanel1.Controls.Add(this.lblStringUnit);
            this.flowLayoutPanel1.Controls.Add(this.lblStringEnd);
            this.flowLayoutPanel1.Controls.Add(this.numEndString);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.lblCellWarning);
            this.flowLayoutPanel1.Controls.Add(this.numAlarmCell);
            this.flowLayoutPanel1.Controls.Add(this.lblCellUnit);
            this.flowLayoutPanel1.Controls.Add(this.lblCellEnd);
            this.flowLayoutPanel1.Controls.Add(this.numEndCell);
            this.flowLayoutPanel1.Controls.Add(this.label10);
            this.flowLayoutPanel1.Controls.Add(this.lblTest);
            this.flowLayoutPanel1.Controls.Add(this.numValue);
            this.flowLayoutPanel1.Controls.Add(this.lblUnit);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblCellWarning
            // 
            resources.ApplyResources(this.lblCellWarning, "lblCellWarning");
            this.lblCellWarning.Name = "lblCellWarning";
            // 
            // numAlarmCell
            // 
            this.numAlarmCell.CoercionInterval = 0.01D;
            resources.ApplyResources(this.numAlarmCell, "numAlarmCell");
            this.numAlarmCell.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numAlarmCell.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numAlarmCell.Name = "numAlarmCell";
            this.numAlarmCell.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numAlarmCell.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            this.numAlarmCell.BeforeChangeValue += new NationalInstruments.UI.BeforeChangeNumericValueEventHandler(this.numAlarmCell_BeforeChangeValue);
            this.numAlarmCell.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numAlarmCell_AfterChangeValue);
            // 
            // lblCellUnit
            // 
            resources.ApplyResources(this.lblCellUnit, "lblCellUnit");
            this.lblCellUnit.Name = "lblCellUnit";
            // 
            // lblCellEnd
            // 
            resources.ApplyResources(this.lblCellEnd, "lblCellEnd");
            this.lblCellEnd.Name = "lblCellEnd";
            // 
            // numEndCell
            // 
            this.numEndCell.CoercionInterval = 0.01D;
            resources.ApplyResources(this.numEndCell, "numEndCell");
            this.numEndCell.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numEndCell.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numEndCell.Name = "numEndCell";
            this.numEndCell.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numEndCell.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            this.numEndCell.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numEndCell_AfterChangeValue);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numValue
            // 
            resources.ApplyResources(this.numValue, "numValue");
            this.numValue.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numValue.Name = "numValue";
            this.numValue.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numValue.Range = new NationalInstruments.UI.Range(0D, 23D);
            // 
            // lbShowing
            // 
            this.lbShowing.FormattingEnabled = true;
            resources.ApplyResources(this.lbShowing, "lbShowing");
            this.lbShowing.Name = "lbShowing";
            // 
            // lbNotShowing
            // 
            this.lbNotShowing.FormattingEnabled = true;
            resources.ApplyResources(this.lbNotShowing, "lbNotShowing");
            this.lbNotShowing.Name = "lbNotShowing";
            // 
            // btnNotShow
            // 
            resources.ApplyResources(this.btnNotShow, "btnNotShow");
            this.btnNotShow.Name = "btnNotShow";
            this.btnNotShow.UseVisualStyleBackColor = true;
            this.btnNotShow.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.button3_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numStringMax
            // 
            this.numStringMax.CoercionInterval = 0.01D;
            resources.ApplyResources(this.numStringMax, "numStringMax");
            this.numStringMax.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numStringMax.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numStringMax.Name = "numStringMax";
            this.numStringMax.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numStringMax.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            // 
            // numCellMax
            // 
            this.numCellMax.CoercionInterval = 0.01D;
            resources.ApplyResources(this.numCellMax, "numCellMax");
            this.numCellMax.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numCellMax.InteractionMode = (NationalInstruments.UI.NumericEditInteractionModes)(NationalInstruments.UI.NumericEditInteractionModes.IncrementDecrementButtons | NationalInstruments.UI.NumericEditInteractionModes.EditText);
            this.numCellMax.Name = "numCellMax";
            this.numCellMax.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numCellMax.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            // 
            // PauseMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.numCellMax);
            this.Controls.Add(this.numStringMax);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnNotShow);
            this.Controls.Add(this.lbNotShowing);
            this.Controls.Add(this.lbShowing);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PauseMenu";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.PauseMenu_Load);
            this.Shown += new System.EventHandler(this.PauseMenu_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numAlarmString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndString)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numAlarmCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStringMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private NationalInstruments.UI.WindowsForms.NumericEdit numAlarmString;
        private System.Windows.Forms.Label lblStringWarning;
        private System.Windows.Forms.Label lblStringEnd;
        private System.Windows.Forms.Label lblTest;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEndString;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblStringUnit;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbShowing;
        private System.Windows.Forms.ListBox lbNotShowing;
        private System.Windows.Forms.Button btnNotShow;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCellWarning;
        private NationalInstruments.UI.WindowsForms.NumericEdit numAlarmCell;
        private System.Windows.Forms.Label lblCellUnit;
        private System.Windows.Forms.Label lblCellEnd;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEndCell;
        private System.Windows.Forms.Label label10;
        private NationalInstruments.UI.WindowsForms.NumericEdit numStringMax;
        private NationalInstruments.UI.WindowsForms.NumericEdit numCellMax;
        private NationalInstruments.UI.WindowsForms.NumericEdit numValue;
    }
}
