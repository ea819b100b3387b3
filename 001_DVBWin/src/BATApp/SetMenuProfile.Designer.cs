namespace ZALRINIA.Aplikacija.BATApp
{
    partial class SetMenuProfile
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMenuProfile));
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.dataGridTabela = new System.Windows.Forms.DataGridView();
            this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.scatterProfile = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.btnClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblt1 = new System.Windows.Forms.Label();
            this.numx4 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.lblJedinica2 = new System.Windows.Forms.Label();
            this.numx3 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblt2 = new System.Windows.Forms.Label();
            this.numx2 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblTestX2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numx1 = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.lblTestX1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblJedinica1 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.numy1 = new DevComponents.Editors.DoubleInput();
            this.numy2 = new DevComponents.Editors.DoubleInput();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numMinuteEnd = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.numHourEnd = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panelNumY1 = new System.Windows.Forms.Panel();
            this.panelNumY2 = new System.Windows.Forms.Panel();
            this.expandablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTabela)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numy1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numy2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinuteEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHourEnd)).BeginInit();
            this.panelNumY1.SuspendLayout();
            this.panelNumY2.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel1.Controls.Add(this.dataGridTabela);
            this.expandablePanel1.Expanded = false;
            this.expandablePanel1.ExpandedBounds = new System.Drawing.Rectangle(15, 127, 310, 214);
            this.expandablePanel1.ExpandOnTitleClick = true;
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.expandablePanel1.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TitleHeight = 32;
            this.expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Far;
            this.expandablePanel1.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.expandablePanel1.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.Color = System.Drawing.SystemColors.Control;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            // 
            // dataGridTabela
            // 
            this.dataGridTabela.AllowUserToAddRows = false;
            this.dataGridTabela.AllowUserToDeleteRows = false;
            this.dataGridTabela.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridTabela.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridTabela, "dataGridTabela");
            this.dataGridTabela.Name = "dataGridTabela";
            this.dataGridTabela.ReadOnly = true;
            this.dataGridTabela.RowHeadersVisible = false;
            // 
            // scatterGraph1
            // 
            resources.ApplyResources(this.scatterGraph1, "scatterGraph1");
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.PlotAreaBorder = NationalInstruments.UI.Border.Solid;
            this.scatterGraph1.PlotAreaColor = System.Drawing.Color.White;
            this.scatterGraph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterProfile});
            this.scatterGraph1.UseColorGenerator = true;
            this.scatterGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.scatterGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // scatterProfile
            // 
            this.scatterProfile.XAxis = this.xAxis1;
            this.scatterProfile.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Time";
            this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 100D);
            // 
            // yAxis1
            // 
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxis1.Range = new NationalInstruments.UI.Range(0D, 1500D);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblt1
            // 
            resources.ApplyResources(this.lblt1, "lblt1");
            this.lblt1.Name = "lblt1";
            // 
            // numx4
            // 
            this.numx4.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numx4.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text;
            resources.ApplyResources(this.numx4, "numx4");
            this.numx4.Name = "numx4";
            this.numx4.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numx4.Range = new NationalInstruments.UI.Range(1D, double.PositiveInfinity);
            this.numx4.Value = 1D;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblJedinica2
            // 
            resources.ApplyResources(this.lblJedinica2, "lblJedinica2");
            this.lblJedinica2.Name = "lblJedinica2";
            // 
            // numx3
            // 
            this.numx3.BackColor = System.Drawing.SystemColors.Control;
            this.numx3.Cursor = System.Windows.Forms.Cursors.Default;
            this.numx3.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numx3.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            resources.ApplyResources(this.numx3, "numx3");
            this.numx3.Name = "numx3";
            this.numx3.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numx3.Range = new NationalInstruments.UI.Range(double.NegativeInfinity, 59D);
            this.numx3.TabStop = false;
            // 
            // lblt2
            // 
            resources.ApplyResources(this.lblt2, "lblt2");
            this.lblt2.Name = "lblt2";
            // 
            // numx2
            // 
            this.numx2.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numx2.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text;
            resources.ApplyResources(this.numx2, "numx2");
            this.numx2.Name = "numx2";
            this.numx2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numx2.Range = new NationalInstruments.UI.Range(0D, 24D);
            // 
            // lblTestX2
            // 
            resources.ApplyResources(this.lblTestX2, "lblTestX2");
            this.lblTestX2.Name = "lblTestX2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numx1
            // 
            this.numx1.BackColor = System.Drawing.SystemColors.Control;
            this.numx1.Cursor = System.Windows.Forms.Cursors.Default;
            this.numx1.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numx1.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Indicator;
            resources.ApplyResources(this.numx1, "numx1");
            this.numx1.Name = "numx1";
            this.numx1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numx1.Range = new NationalInstruments.UI.Range(double.NegativeInfinity, 100D);
            this.numx1.TabStop = false;
            // 
            // lblTestX1
            // 
            resources.ApplyResources(this.lblTestX1, "lblTestX1");
            this.lblTestX1.Name = "lblTestX1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblJedinica1
            // 
            resources.ApplyResources(this.lblJedinica1, "lblJedinica1");
            this.lblJedinica1.Name = "lblJedinica1";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // numy1
            // 
            this.numy1.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.numy1.BackgroundStyle.BorderColor = System.Drawing.Color.Silver;
            this.numy1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numy1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numy1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numy1.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.numy1.DisplayFormat = "0.0";
            resources.ApplyResources(this.numy1, "numy1");
            this.numy1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.errorProvider1.SetIconAlignment(this.numy1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numy1.IconAlignment"))));
            this.numy1.Increment = 1D;
            this.numy1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.numy1.Name = "numy1";
            this.numy1.Value = 1D;
            // 
            // numy2
            // 
            this.numy2.BackgroundStyle.BorderColor = System.Drawing.Color.Silver;
            this.numy2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numy2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numy2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numy2.DisplayFormat = "0.0";
            resources.ApplyResources(this.numy2, "numy2");
            this.errorProvider1.SetIconAlignment(this.numy2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numy2.IconAlignment"))));
            this.numy2.Increment = 1D;
            this.numy2.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.numy2.Name = "numy2";
            this.numy2.Value = 1D;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numMinuteEnd
            // 
            resources.ApplyResources(this.numMinuteEnd, "numMinuteEnd");
            this.numMinuteEnd.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numMinuteEnd.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.numMinuteEnd.Name = "numMinuteEnd";
            this.numMinuteEnd.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numMinuteEnd.Range = new NationalInstruments.UI.Range(0D, 59D);
            // 
            // numHourEnd
            // 
            resources.ApplyResources(this.numHourEnd, "numHourEnd");
            this.numHourEnd.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this.numHourEnd.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.Text;
            this.numHourEnd.Name = "numHourEnd";
            this.numHourEnd.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.numHourEnd.Range = new NationalInstruments.UI.Range(0D, 23D);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelNumY1
            // 
            this.panelNumY1.Controls.Add(this.numy1);
            resources.ApplyResources(this.panelNumY1, "panelNumY1");
            this.panelNumY1.Name = "panelNumY1";
            // 
            // panelNumY2
            // 
            this.panelNumY2.Controls.Add(this.numy2);
            resources.ApplyResources(this.panelNumY2, "panelNumY2");
            this.panelNumY2.Name = "panelNumY2";
            // 
            // SetMenuProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panelNumY2);
            this.Controls.Add(this.panelNumY1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numMinuteEnd);
            this.Controls.Add(this.numHourEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.expandablePanel1);
            this.Controls.Add(this.scatterGraph1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblt1);
            this.Controls.Add(this.numx4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblJedinica2);
            this.Controls.Add(this.numx3);
            this.Controls.Add(this.lblt2);
            this.Controls.Add(this.numx2);
            this.Controls.Add(this.lblTestX2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numx1);
            this.Controls.Add(this.lblTestX1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblJedinica1);
            this.Name = "SetMenuProfile";
            this.expandablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTabela)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numy1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numy2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinuteEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHourEnd)).EndInit();
            this.panelNumY1.ResumeLayout(false);
            this.panelNumY2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevComponents.DotNetBar.ExpandablePanel expandablePanel1;
        private System.Windows.Forms.DataGridView dataGridTabela;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
        private NationalInstruments.UI.ScatterPlot scatterProfile;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblt1;
        private NationalInstruments.UI.WindowsForms.NumericEdit numx4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblJedinica2;
        private NationalInstruments.UI.WindowsForms.NumericEdit numx3;
        private System.Windows.Forms.Label lblt2;
        private NationalInstruments.UI.WindowsForms.NumericEdit numx2;
        private System.Windows.Forms.Label lblTestX2;
        private System.Windows.Forms.Label label7;
        private NationalInstruments.UI.WindowsForms.NumericEdit numx1;
        private System.Windows.Forms.Label lblTestX1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblJedinica1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private NationalInstruments.UI.WindowsForms.NumericEdit numMinuteEnd;
        private NationalInstruments.UI.WindowsForms.NumericEdit numHourEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelNumY2;
        private DevComponents.Editors.DoubleInput numy2;
        private System.Windows.Forms.Panel panelNumY1;
        private DevComponents.Editors.DoubleInput numy1;
    }
}
