namespace ZALRINIA.Aplikacija.BATApp
{
    partial class SetMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMenu));
            this.lblTest = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numH = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numM = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblUnit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.numS = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowValue = new System.Windows.Forms.FlowLayoutPanel();
            this.numValue = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.flowTime = new System.Windows.Forms.FlowLayoutPanel();
            this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNotValid = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numS)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            this.flowTime.SuspendLayout();
            this.flowButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTest
            // 
            resources.ApplyResources(this.lblTest, "lblTest");
            this.lblTest.Name = "lblTest";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numH
            // 
            resources.ApplyResources(this.numH, "numH");
            this.numH.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numH.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.numH.Name = "numH";
            this.numH.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numH.Range = new NationalInstruments.UI.Range(0D, 23D);
            this.numH.ValidationMode = NationalInstruments.UI.NumericEditValidationMode.ValidateOnValueChanged;
            this.numH.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numH_AfterChangeValue);
            // 
            // numM
            // 
            resources.ApplyResources(this.numM, "numM");
            this.numM.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numM.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.numM.Name = "numM";
            this.numM.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numM.Range = new NationalInstruments.UI.Range(0D, 59D);
            this.numM.ValidationMode = NationalInstruments.UI.NumericEditValidationMode.ValidateOnValueChanged;
            this.numM.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numM_AfterChangeValue);
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.button2_Click);
            // 
            // numS
            // 
            resources.ApplyResources(this.numS, "numS");
            this.numS.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numS.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.numS.Name = "numS";
            this.numS.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numS.Range = new NationalInstruments.UI.Range(0D, 59D);
            this.numS.ValidationMode = NationalInstruments.UI.NumericEditValidationMode.ValidateOnValueChanged;
            this.numS.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.numS_AfterChangeValue);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.flowValue);
            this.flowLayoutPanel1.Controls.Add(this.flowTime);
            this.flowLayoutPanel1.Controls.Add(this.flowButtons);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // flowValue
            // 
            this.flowValue.Controls.Add(this.lblTest);
            this.flowValue.Controls.Add(this.numValue);
            this.flowValue.Controls.Add(this.lblUnit);
            resources.ApplyResources(this.flowValue, "flowValue");
            this.flowValue.Name = "flowValue";
            // 
            // numValue
            // 
            resources.ApplyResources(this.numValue, "numValue");
            this.numValue.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.numValue.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.numValue.Name = "numValue";
            this.numValue.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numValue.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            this.numValue.Value = 1D;
            // 
            // flowTime
            // 
            this.flowTime.Controls.Add(this.label2);
            this.flowTime.Controls.Add(this.numH);
            this.flowTime.Controls.Add(this.label4);
            this.flowTime.Controls.Add(this.numM);
            this.flowTime.Controls.Add(this.label5);
            this.flowTime.Controls.Add(this.numS);
            this.flowTime.Controls.Add(this.label1);
            resources.ApplyResources(this.flowTime, "flowTime");
            this.flowTime.Name = "flowTime";
            // 
            // flowButtons
            // 
            this.flowButtons.Controls.Add(this.btnCancel);
            this.flowButtons.Controls.Add(this.btnApply);
            this.flowButtons.Controls.Add(this.lblNotValid);
            resources.ApplyResources(this.flowButtons, "flowButtons");
            this.flowButtons.Name = "flowButtons";
            // 
            // lblNotValid
            // 
            resources.ApplyResources(this.lblNotValid, "lblNotValid");
            this.lblNotValid.ForeColor = System.Drawing.Color.Maroon;
            this.lblNotValid.Name = "lblNotValid";
            // 
            // SetMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetMenu";
            this.Load += new System.EventHandler(this.SetMenu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numS)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            this.flowTime.ResumeLayout(false);
            this.flowButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Label label2;
        private NationalInstruments.UI.WindowsForms.NumericEdit numH;
        private NationalInstruments.UI.WindowsForms.NumericEdit numM;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private NationalInstruments.UI.WindowsForms.NumericEdit numS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowButtons;
        private System.Windows.Forms.FlowLayoutPanel flowTime;
        private System.Windows.Forms.FlowLayoutPanel flowValue;
        private System.Windows.Forms.Label lblNotValid;
        private NationalInstruments.UI.WindowsForms.NumericEdit numValue;
    }
}
