namespace ZALRINIA.Aplikacija.Comparison.Common
{
    partial class AppearanceSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppearanceSettings));
            this.gbCursorSettings = new System.Windows.Forms.GroupBox();
            this.lblCursor2Width = new System.Windows.Forms.Label();
            this.lblCursor1Width = new System.Windows.Forms.Label();
            this.lblCursor2Color = new System.Windows.Forms.Label();
            this.lblCursor1Color = new System.Windows.Forms.Label();
            this.pEditorCursor2Width = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorCursor1Width = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorCursor2Color = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorCursor1Color = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSignalSettings = new System.Windows.Forms.GroupBox();
            this.cbShowGrid = new System.Windows.Forms.CheckBox();
            this.gbResult2 = new System.Windows.Forms.GroupBox();
            this.pEditorResult2Resistance = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorResult2Power = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorResult2Current = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorResult2Voltage = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.lblResult2Resistance = new System.Windows.Forms.Label();
            this.lblResult2Power = new System.Windows.Forms.Label();
            this.lblResult2Current = new System.Windows.Forms.Label();
            this.lblResult2Voltage = new System.Windows.Forms.Label();
            this.gbResult1 = new System.Windows.Forms.GroupBox();
            this.pEditorResult1Resistance = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorResult1Power = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorResult1Current = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorResult1Voltage = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.lblResult1Resistance = new System.Windows.Forms.Label();
            this.lblResult1Power = new System.Windows.Forms.Label();
            this.lblResult1Current = new System.Windows.Forms.Label();
            this.lblResult1Voltage = new System.Windows.Forms.Label();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.gbCellSettingsTemp = new System.Windows.Forms.GroupBox();
            this.pEditorSeries2Temp = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorSeries1Temp = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.lblSeries2Temp = new System.Windows.Forms.Label();
            this.lblSeries1Temp = new System.Windows.Forms.Label();
            this.gbCellsSettings = new System.Windows.Forms.GroupBox();
            this.pEditorSeries2 = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.pEditorSeries1Color = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.lblSeries2Color = new System.Windows.Forms.Label();
            this.lblSeries1Color = new System.Windows.Forms.Label();
            this.gbCursorSettings.SuspendLayout();
            this.gbSignalSettings.SuspendLayout();
            this.gbResult2.SuspendLayout();
            this.gbResult1.SuspendLayout();
            this.pnlBackground.SuspendLayout();
            this.gbCellSettingsTemp.SuspendLayout();
            this.gbCellsSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCursorSettings
            // 
            resources.ApplyResources(this.gbCursorSettings, "gbCursorSettings");
            this.gbCursorSettings.Controls.Add(this.lblCursor2Width);
            this.gbCursorSettings.Controls.Add(this.lblCursor1Width);
            this.gbCursorSettings.Controls.Add(this.lblCursor2Color);
            this.gbCursorSettings.Controls.Add(this.lblCursor1Color);
            this.gbCursorSettings.Controls.Add(this.pEditorCursor2Width);
            this.gbCursorSettings.Controls.Add(this.pEditorCursor1Width);
            this.gbCursorSettings.Controls.Add(this.pEditorCursor2Color);
            this.gbCursorSettings.Controls.Add(this.pEditorCursor1Color);
            this.gbCursorSettings.Name = "gbCursorSettings";
            this.gbCursorSettings.TabStop = false;
            // 
            // lblCursor2Width
            // 
            resources.ApplyResources(this.lblCursor2Width, "lblCursor2Width");
            this.lblCursor2Width.Name = "lblCursor2Width";
            // 
            // lblCursor1Width
            // 
            resources.ApplyResources(this.lblCursor1Width, "lblCursor1Width");
            this.lblCursor1Width.Name = "lblCursor1Width";
            // 
            // lblCursor2Color
            // 
            resources.ApplyResources(this.lblCursor2Color, "lblCursor2Color");
            this.lblCursor2Color.Name = "lblCursor2Color";
            // 
            // lblCursor1Color
            // 
            resources.ApplyResources(this.lblCursor1Color, "lblCursor1Color");
            this.lblCursor1Color.Name = "lblCursor1Color";
            // 
            // pEditorCursor2Width
            // 
            resources.ApplyResources(this.pEditorCursor2Width, "pEditorCursor2Width");
            this.pEditorCursor2Width.Name = "pEditorCursor2Width";
            // 
            // pEditorCursor1Width
            // 
            resources.ApplyResources(this.pEditorCursor1Width, "pEditorCursor1Width");
            this.pEditorCursor1Width.Name = "pEditorCursor1Width";
            // 
            // pEditorCursor2Color
            // 
            resources.ApplyResources(this.pEditorCursor2Color, "pEditorCursor2Color");
            this.pEditorCursor2Color.Name = "pEditorCursor2Color";
            // 
            // pEditorCursor1Color
            // 
            resources.ApplyResources(this.pEditorCursor1Color, "pEditorCursor1Color");
            this.pEditorCursor1Color.Name = "pEditorCursor1Color";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbSignalSettings
            // 
            resources.ApplyResources(this.gbSignalSettings, "gbSignalSettings");
            this.gbSignalSettings.Controls.Add(this.cbShowGrid);
            this.gbSignalSettings.Controls.Add(this.gbResult2);
            this.gbSignalSettings.Controls.Add(this.gbResult1);
            this.gbSignalSettings.Name = "gbSignalSettings";
            this.gbSignalSettings.TabStop = false;
            // 
            // cbShowGrid
            // 
            resources.ApplyResources(this.cbShowGrid, "cbShowGrid");
            this.cbShowGrid.Name = "cbShowGrid";
            this.cbShowGrid.UseVisualStyleBackColor = true;
            this.cbShowGrid.CheckedChanged += new System.EventHandler(this.cbShowGrid_CheckedChanged);
            // 
            // gbResult2
            // 
            resources.ApplyResources(this.gbResult2, "gbResult2");
            this.gbResult2.Controls.Add(this.pEditorResult2Resistance);
            this.gbResult2.Controls.Add(this.pEditorResult2Power);
            this.gbResult2.Controls.Add(this.pEditorResult2Current);
            this.gbResult2.Controls.Add(this.pEditorResult2Voltage);
            this.gbResult2.Controls.Add(this.lblResult2Resistance);
            this.gbResult2.Controls.Add(this.lblResult2Power);
            this.gbResult2.Controls.Add(this.lblResult2Current);
            this.gbResult2.Controls.Add(this.lblResult2Voltage);
            this.gbResult2.Name = "gbResult2";
            this.gbResult2.TabStop = false;
            // 
            // pEditorResult2Resistance
            // 
            resources.ApplyResources(this.pEditorResult2Resistance, "pEditorResult2Resistance");
            this.pEditorResult2Resistance.Name = "pEditorResult2Resistance";
            // 
            // pEditorResult2Power
            // 
            resources.ApplyResources(this.pEditorResult2Power, "pEditorResult2Power");
            this.pEditorResult2Power.Name = "pEditorResult2Power";
            // 
            // pEditorResult2Current
            // 
            resources.ApplyResources(this.pEditorResult2Current, "pEditorResult2Current");
            this.pEditorResult2Current.Name = "pEditorResult2Current";
            // 
            // pEditorResult2Voltage
            // 
            resources.ApplyResources(this.pEditorResult2Voltage, "pEditorResult2Voltage");
            this.pEditorResult2Voltage.Name = "pEditorResult2Voltage";
            // 
            // lblResult2Resistance
            // 
            resources.ApplyResources(this.lblResult2Resistance, "lblResult2Resistance");
            this.lblResult2Resistance.Name = "lblResult2Resistance";
            // 
            // lblResult2Power
            // 
            resources.ApplyResources(this.lblResult2Power, "lblResult2Power");
            this.lblResult2Power.Name = "lblResult2Power";
            // 
            // lblResult2Current
            // 
            resources.ApplyResources(this.lblResult2Current, "lblResult2Current");
            this.lblResult2Current.Name = "lblResult2Current";
            // 
            // lblResult2Voltage
            // 
            resources.ApplyResources(this.lblResult2Voltage, "lblResult2Voltage");
            this.lblResult2Voltage.Name = "lblResult2Voltage";
            // 
            // gbResult1
            // 
            resources.ApplyResources(this.gbResult1, "gbResult1");
            this.gbResult1.Controls.Add(this.pEditorResult1Resistance);
            this.gbResult1.Controls.Add(this.pEditorResult1Power);
            this.gbResult1.Controls.Add(this.pEditorResult1Current);
            this.gbResult1.Controls.Add(this.pEditorResult1Voltage);
            this.gbResult1.Controls.Add(this.lblResult1Resistance);
            this.gbResult1.Controls.Add(this.lblResult1Power);
            this.gbResult1.Controls.Add(this.lblResult1Current);
            this.gbResult1.Controls.Add(this.lblResult1Voltage);
            this.gbResult1.Name = "gbResult1";
            this.gbResult1.TabStop = false;
            // 
            // pEditorResult1Resistance
            // 
            resources.ApplyResources(this.pEditorResult1Resistance, "pEditorResult1Resistance");
            this.pEditorResult1Resistance.Name = "pEditorResult1Resistance";
            // 
            // pEditorResult1Power
            // 
            resources.ApplyResources(this.pEditorResult1Power, "pEditorResult1Power");
            this.pEditorResult1Power.Name = "pEditorResult1Power";
            // 
            // pEditorResult1Current
            // 
            resources.ApplyResources(this.pEditorResult1Current, "pEditorResult1Current");
            this.pEditorResult1Current.Name = "pEditorResult1Current";
            // 
            // pEditorResult1Voltage
            // 
            resources.ApplyResources(this.pEditorResult1Voltage, "pEditorResult1Voltage");
            this.pEditorResult1Voltage.Name = "pEditorResult1Voltage";
            // 
            // lblResult1Resistance
            // 
            resources.ApplyResources(this.lblResult1Resistance, "lblResult1Resistance");
            this.lblResult1Resistance.Name = "lblResult1Resistance";
            // 
            // lblResult1Power
            // 
            resources.ApplyResources(this.lblResult1Power, "lblResult1Power");
            this.lblResult1Power.Name = "lblResult1Power";
            // 
            // lblResult1Current
            // 
            resources.ApplyResources(this.lblResult1Current, "lblResult1Current");
            this.lblResult1Current.Name = "lblResult1Current";
            // 
            // lblResult1Voltage
            // 
            resources.ApplyResources(this.lblResult1Voltage, "lblResult1Voltage");
            this.lblResult1Voltage.Name = "lblResult1Voltage";
            // 
            // pnlBackground
            // 
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Controls.Add(this.gbCellSettingsTemp);
            this.pnlBackground.Controls.Add(this.gbCellsSettings);
            this.pnlBackground.Controls.Add(this.gbSignalSettings);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.gbCursorSettings);
            this.pnlBackground.Name = "pnlBackground";
            // 
            // gbCellSettingsTemp
            // 
            resources.ApplyResources(this.gbCellSettingsTemp, "gbCellSettingsTemp");
            this.gbCellSettingsTemp.Controls.Add(this.pEditorSeries2Temp);
            this.gbCellSettingsTemp.Controls.Add(this.pEditorSeries1Temp);
            this.gbCellSettingsTemp.Controls.Add(this.lblSeries2Temp);
            this.gbCellSettingsTemp.Controls.Add(this.lblSeries1Temp);
            this.gbCellSettingsTemp.Name = "gbCellSettingsTemp";
            this.gbCellSettingsTemp.TabStop = false;
            // 
            // pEditorSeries2Temp
            // 
            resources.ApplyResources(this.pEditorSeries2Temp, "pEditorSeries2Temp");
            this.pEditorSeries2Temp.Name = "pEditorSeries2Temp";
            // 
            // pEditorSeries1Temp
            // 
            resources.ApplyResources(this.pEditorSeries1Temp, "pEditorSeries1Temp");
            this.pEditorSeries1Temp.Name = "pEditorSeries1Temp";
            // 
            // lblSeries2Temp
            // 
            resources.ApplyResources(this.lblSeries2Temp, "lblSeries2Temp");
            this.lblSeries2Temp.Name = "lblSeries2Temp";
            // 
            // lblSeries1Temp
            // 
            resources.ApplyResources(this.lblSeries1Temp, "lblSeries1Temp");
            this.lblSeries1Temp.Name = "lblSeries1Temp";
            // 
            // gbCellsSettings
            // 
            resources.ApplyResources(this.gbCellsSettings, "gbCellsSettings");
            this.gbCellsSettings.Controls.Add(this.pEditorSeries2);
            this.gbCellsSettings.Controls.Add(this.pEditorSeries1Color);
            this.gbCellsSettings.Controls.Add(this.lblSeries2Color);
            this.gbCellsSettings.Controls.Add(this.lblSeries1Color);
            this.gbCellsSettings.Name = "gbCellsSettings";
            this.gbCellsSettings.TabStop = false;
            // 
            // pEditorSeries2
            // 
            resources.ApplyResources(this.pEditorSeries2, "pEditorSeries2");
            this.pEditorSeries2.Name = "pEditorSeries2";
            // 
            // pEditorSeries1Color
            // 
            resources.ApplyResources(this.pEditorSeries1Color, "pEditorSeries1Color");
            this.pEditorSeries1Color.Name = "pEditorSeries1Color";
            // 
            // lblSeries2Color
            // 
            resources.ApplyResources(this.lblSeries2Color, "lblSeries2Color");
            this.lblSeries2Color.Name = "lblSeries2Color";
            // 
            // lblSeries1Color
            // 
            resources.ApplyResources(this.lblSeries1Color, "lblSeries1Color");
            this.lblSeries1Color.Name = "lblSeries1Color";
            // 
            // AppearanceSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Name = "AppearanceSettings";
            this.gbCursorSettings.ResumeLayout(false);
            this.gbCursorSettings.PerformLayout();
            this.gbSignalSettings.ResumeLayout(false);
            this.gbSignalSettings.PerformLayout();
            this.gbResult2.ResumeLayout(false);
            this.gbResult2.PerformLayout();
            this.gbResult1.ResumeLayout(false);
            this.gbResult1.PerformLayout();
            this.pnlBackground.ResumeLayout(false);
            this.gbCellSettingsTemp.ResumeLayout(false);
            this.gbCellSettingsTemp.PerformLayout();
            this.gbCellsSettings.ResumeLayout(false);
            this.gbCellsSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbCursorSettings;
        private System.Windows.Forms.Label lblCursor2Width;
        private System.Windows.Forms.Label lblCursor1Width;
        private System.Windows.Forms.Label lblCursor2Color;
        private System.Windows.Forms.Label lblCursor1Color;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorCursor2Width;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorCursor1Width;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorCursor2Color;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorCursor1Color;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbSignalSettings;
        private System.Windows.Forms.GroupBox gbResult2;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult2Resistance;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult2Power;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult2Current;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult2Voltage;
        private System.Windows.Forms.Label lblResult2Resistance;
        private System.Windows.Forms.Label lblResult2Power;
        private System.Windows.Forms.Label lblResult2Current;
        private System.Windows.Forms.Label lblResult2Voltage;
        private System.Windows.Forms.GroupBox gbResult1;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult1Resistance;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult1Power;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult1Current;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorResult1Voltage;
        private System.Windows.Forms.Label lblResult1Resistance;
        private System.Windows.Forms.Label lblResult1Power;
        private System.Windows.Forms.Label lblResult1Current;
        private System.Windows.Forms.Label lblResult1Voltage;
        private System.Windows.Forms.CheckBox cbShowGrid;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.GroupBox gbCellsSettings;
        private System.Windows.Forms.Label lblSeries2Color;
        private System.Windows.Forms.Label lblSeries1Color;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorSeries2;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorSeries1Color;
        private System.Windows.Forms.GroupBox gbCellSettingsTemp;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorSeries2Temp;
        private NationalInstruments.UI.WindowsForms.PropertyEditor pEditorSeries1Temp;
        private System.Windows.Forms.Label lblSeries2Temp;
        private System.Windows.Forms.Label lblSeries1Temp;
    }
}
