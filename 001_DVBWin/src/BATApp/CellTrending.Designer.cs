namespace ZALRINIA.Aplikacija.BATApp
{
    partial class CellTrending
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CellTrending));
            this.lblCellNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.trendCursor = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.warningPlot = new NationalInstruments.UI.ScatterPlot();
            this.failPlot = new NationalInstruments.UI.ScatterPlot();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.saveAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.showPointsValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnManualZoom = new System.Windows.Forms.ToolStripButton();
            this.toolBtnPan = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblStringAvgDevValue = new System.Windows.Forms.Label();
            this.lblStringAvgDev = new System.Windows.Forms.Label();
            this.lblStringAvgValue = new System.Windows.Forms.Label();
            this.lblStringAvg = new System.Windows.Forms.Label();
            this.lblResistanceDeviation = new System.Windows.Forms.Label();
            this.lblReferenceValue = new System.Windows.Forms.Label();
            this.lblResDev = new System.Windows.Forms.Label();
            this.lblRefV = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDat = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.propertyEditor1 = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.propertyEditor2 = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.propertyEditor3 = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.propertyEditor4 = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.cbVoltageSeries = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.panelMainContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.expandablePanelColor = new DevComponents.DotNetBar.ExpandablePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbLimitsLegend = new System.Windows.Forms.GroupBox();
            this.flpLimits = new System.Windows.Forms.FlowLayoutPanel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendCursor)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panelMainContainer.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.expandablePanelColor.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbLimitsLegend.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCellNumber
            // 
            resources.ApplyResources(this.lblCellNumber, "lblCellNumber");
            this.lblCellNumber.Name = "lblCellNumber";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // scatterGraph1
            // 
            resources.ApplyResources(this.scatterGraph1, "scatterGraph1");
            this.scatterGraph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.trendCursor});
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.PlotAreaColor = System.Drawing.Color.White;
            this.scatterGraph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1,
            this.warningPlot,
            this.failPlot});
            this.scatterGraph1.UseColorGenerator = true;
            this.scatterGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.scatterGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.scatterGraph1.ZoomAnimation = false;
            this.scatterGraph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.scatterGraph1_AfterMoveCursor);
            // 
            // trendCursor
            // 
            this.trendCursor.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.trendCursor.Plot = this.scatterPlot1;
            this.trendCursor.PointStyle = NationalInstruments.UI.PointStyle.SolidDiamond;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = System.Drawing.Color.Red;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.PointColor = System.Drawing.Color.Green;
            this.scatterPlot1.PointStyle = NationalInstruments.UI.PointStyle.SolidSquare;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0, 30);
            // 
            // yAxis1
            // 
            this.yAxis1.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.yAxis1.MajorDivisions.Interval = 0.5D;
            this.yAxis1.MinorDivisions.Interval = 0.1D;
            this.yAxis1.Range = new NationalInstruments.UI.Range(0D, 20D);
            // 
            // warningPlot
            // 
            this.warningPlot.LineColor = System.Drawing.Color.Orange;
            this.warningPlot.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.warningPlot.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.warningPlot.XAxis = this.xAxis1;
            this.warningPlot.YAxis = this.yAxis1;
            // 
            // failPlot
            // 
            this.failPlot.LineColor = System.Drawing.Color.Red;
            this.failPlot.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.failPlot.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.failPlot.XAxis = this.xAxis1;
            this.failPlot.YAxis = this.yAxis1;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.flowLayoutPanel2);
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton2,
            this.toolStripSplitButton1,
            this.toolStripSeparator2,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripSeparator1,
            this.toolBtnManualZoom,
            this.toolBtnPan});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripSplitButton2
            // 
            resources.ApplyResources(this.toolStripSplitButton2, "toolStripSplitButton2");
            this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsImageToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem1});
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            // 
            // saveAsImageToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsImageToolStripMenuItem, "saveAsImageToolStripMenuItem");
            this.saveAsImageToolStripMenuItem.Name = "saveAsImageToolStripMenuItem";
            this.saveAsImageToolStripMenuItem.Click += new System.EventHandler(this.saveAsImageToolStripMenuItem_Click);
            // 
            // copyToClipboardToolStripMenuItem1
            // 
            resources.ApplyResources(this.copyToClipboardToolStripMenuItem1, "copyToClipboardToolStripMenuItem1");
            this.copyToClipboardToolStripMenuItem1.Name = "copyToClipboardToolStripMenuItem1";
            this.copyToClipboardToolStripMenuItem1.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem1_Click);
            // 
            // toolStripSplitButton1
            // 
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showPointsValueToolStripMenuItem,
            this.changeColorsToolStripMenuItem});
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            // 
            // showPointsValueToolStripMenuItem
            // 
            resources.ApplyResources(this.showPointsValueToolStripMenuItem, "showPointsValueToolStripMenuItem");
            this.showPointsValueToolStripMenuItem.Checked = true;
            this.showPointsValueToolStripMenuItem.CheckOnClick = true;
            this.showPointsValueToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showPointsValueToolStripMenuItem.Name = "showPointsValueToolStripMenuItem";
            this.showPointsValueToolStripMenuItem.Click += new System.EventHandler(this.showPointsValueToolStripMenuItem_Click);
            // 
            // changeColorsToolStripMenuItem
            // 
            resources.ApplyResources(this.changeColorsToolStripMenuItem, "changeColorsToolStripMenuItem");
            this.changeColorsToolStripMenuItem.Checked = true;
            this.changeColorsToolStripMenuItem.CheckOnClick = true;
            this.changeColorsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.changeColorsToolStripMenuItem.Name = "changeColorsToolStripMenuItem";
            this.changeColorsToolStripMenuItem.Click += new System.EventHandler(this.changeColorsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::ZALRINIA.Aplikacija.aplikacijaResource.Zoom_in_32;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::ZALRINIA.Aplikacija.aplikacijaResource.Zoom_out_32;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::ZALRINIA.Aplikacija.aplikacijaResource.FullScreenIconmala;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolBtnManualZoom
            // 
            resources.ApplyResources(this.toolBtnManualZoom, "toolBtnManualZoom");
            this.toolBtnManualZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnManualZoom.Image = global::ZALRINIA.Aplikacija.Properties.Resources.zoom_tool;
            this.toolBtnManualZoom.Name = "toolBtnManualZoom";
            this.toolBtnManualZoom.Click += new System.EventHandler(this.toolBtnManualZoom_Click);
            // 
            // toolBtnPan
            // 
            resources.ApplyResources(this.toolBtnPan, "toolBtnPan");
            this.toolBtnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnPan.Image = global::ZALRINIA.Aplikacija.Properties.Resources.Pan_icon;
            this.toolBtnPan.Name = "toolBtnPan";
            this.toolBtnPan.Click += new System.EventHandler(this.toolBtnPan_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.lblStringAvgDevValue);
            this.groupBox2.Controls.Add(this.lblStringAvgDev);
            this.groupBox2.Controls.Add(this.lblStringAvgValue);
            this.groupBox2.Controls.Add(this.lblStringAvg);
            this.groupBox2.Controls.Add(this.lblResistanceDeviation);
            this.groupBox2.Controls.Add(this.lblReferenceValue);
            this.groupBox2.Controls.Add(this.lblResDev);
            this.groupBox2.Controls.Add(this.lblRefV);
            this.groupBox2.Controls.Add(this.lblDate);
            this.groupBox2.Controls.Add(this.lblDat);
            this.groupBox2.Controls.Add(this.lblValue);
            this.groupBox2.Controls.Add(this.lblCellNumber);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblStringAvgDevValue
            // 
            resources.ApplyResources(this.lblStringAvgDevValue, "lblStringAvgDevValue");
            this.lblStringAvgDevValue.Name = "lblStringAvgDevValue";
            // 
            // lblStringAvgDev
            // 
            resources.ApplyResources(this.lblStringAvgDev, "lblStringAvgDev");
            this.lblStringAvgDev.Name = "lblStringAvgDev";
            // 
            // lblStringAvgValue
            // 
            resources.ApplyResources(this.lblStringAvgValue, "lblStringAvgValue");
            this.lblStringAvgValue.Name = "lblStringAvgValue";
            // 
            // lblStringAvg
            // 
            resources.ApplyResources(this.lblStringAvg, "lblStringAvg");
            this.lblStringAvg.Name = "lblStringAvg";
            // 
            // lblResistanceDeviation
            // 
            resources.ApplyResources(this.lblResistanceDeviation, "lblResistanceDeviation");
            this.lblResistanceDeviation.Name = "lblResistanceDeviation";
            // 
            // lblReferenceValue
            // 
            resources.ApplyResources(this.lblReferenceValue, "lblReferenceValue");
            this.lblReferenceValue.Name = "lblReferenceValue";
            // 
            // lblResDev
            // 
            resources.ApplyResources(this.lblResDev, "lblResDev");
            this.lblResDev.Name = "lblResDev";
            this.lblResDev.Click += new System.EventHandler(this.label4_Click);
            // 
            // lblRefV
            // 
            resources.ApplyResources(this.lblRefV, "lblRefV");
            this.lblRefV.Name = "lblRefV";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblDat
            // 
            resources.ApplyResources(this.lblDat, "lblDat");
            this.lblDat.Name = "lblDat";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.propertyEditor1);
            this.groupBox4.Controls.Add(this.propertyEditor2);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.propertyEditor3);
            this.groupBox4.Controls.Add(this.propertyEditor4);
            this.groupBox4.Controls.Add(this.cbVoltageSeries);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // propertyEditor1
            // 
            resources.ApplyResources(this.propertyEditor1, "propertyEditor1");
            this.propertyEditor1.Name = "propertyEditor1";
            // 
            // propertyEditor2
            // 
            resources.ApplyResources(this.propertyEditor2, "propertyEditor2");
            this.propertyEditor2.Name = "propertyEditor2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // propertyEditor3
            // 
            resources.ApplyResources(this.propertyEditor3, "propertyEditor3");
            this.propertyEditor3.Name = "propertyEditor3";
            // 
            // propertyEditor4
            // 
            resources.ApplyResources(this.propertyEditor4, "propertyEditor4");
            this.propertyEditor4.Name = "propertyEditor4";
            this.propertyEditor4.SourceValueChanged += new System.EventHandler(this.propertyEditor4_SourceValueChanged);
            // 
            // cbVoltageSeries
            // 
            resources.ApplyResources(this.cbVoltageSeries, "cbVoltageSeries");
            this.cbVoltageSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVoltageSeries.FormattingEnabled = true;
            this.cbVoltageSeries.Name = "cbVoltageSeries";
            this.cbVoltageSeries.SelectedIndexChanged += new System.EventHandler(this.cbVoltageSeries_SelectedIndexChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // panelMainContainer
            // 
            resources.ApplyResources(this.panelMainContainer, "panelMainContainer");
            this.panelMainContainer.Controls.Add(this.tableLayoutPanel);
            this.panelMainContainer.Controls.Add(this.toolStrip1);
            this.panelMainContainer.Name = "panelMainContainer";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.scatterGraph1, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.expandablePanelColor, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // expandablePanelColor
            // 
            resources.ApplyResources(this.expandablePanelColor, "expandablePanelColor");
            this.expandablePanelColor.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelColor.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.RightToLeft;
            this.expandablePanelColor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanelColor.Controls.Add(this.groupBox4);
            this.expandablePanelColor.Expanded = false;
            this.expandablePanelColor.ExpandedBounds = new System.Drawing.Rectangle(0, 25, 200, 695);
            this.expandablePanelColor.Name = "expandablePanelColor";
            this.expandablePanelColor.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelColor.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelColor.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelColor.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelColor.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanelColor.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelColor.Style.GradientAngle = 90;
            this.expandablePanelColor.TitleHeight = 44;
            this.expandablePanelColor.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelColor.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelColor.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelColor.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelColor.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanelColor.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanelColor.TitleStyle.GradientAngle = 90;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.gbLimitsLegend);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Name = "panel1";
            // 
            // gbLimitsLegend
            // 
            resources.ApplyResources(this.gbLimitsLegend, "gbLimitsLegend");
            this.gbLimitsLegend.Controls.Add(this.flpLimits);
            this.gbLimitsLegend.Name = "gbLimitsLegend";
            this.gbLimitsLegend.TabStop = false;
            // 
            // flpLimits
            // 
            resources.ApplyResources(this.flpLimits, "flpLimits");
            this.flpLimits.Name = "flpLimits";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // CellTrending
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMainContainer);
            this.Name = "CellTrending";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Cell_FormClosed);
            this.Load += new System.EventHandler(this.Cell_Load);
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendCursor)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panelMainContainer.ResumeLayout(false);
            this.panelMainContainer.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.expandablePanelColor.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbLimitsLegend.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCellNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblValue;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem showPointsValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem changeColorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.ToolStripMenuItem saveAsImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cbVoltageSeries;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel panelMainContainer;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private NationalInstruments.UI.WindowsForms.PropertyEditor propertyEditor1;
        private NationalInstruments.UI.WindowsForms.PropertyEditor propertyEditor2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private NationalInstruments.UI.WindowsForms.PropertyEditor propertyEditor3;
        private NationalInstruments.UI.WindowsForms.PropertyEditor propertyEditor4;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanelColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDat;
        private System.Windows.Forms.Label lblResDev;
        private System.Windows.Forms.Label lblRefV;
        private System.Windows.Forms.Label lblResistanceDeviation;
        private System.Windows.Forms.Label lblReferenceValue;
        private NationalInstruments.UI.XYCursor trendCursor;
        private NationalInstruments.UI.ScatterPlot warningPlot;
        private NationalInstruments.UI.ScatterPlot failPlot;
        private System.Windows.Forms.GroupBox gbLimitsLegend;
        private System.Windows.Forms.FlowLayoutPanel flpLimits;
        private System.Windows.Forms.ToolStripButton toolBtnManualZoom;
        private System.Windows.Forms.ToolStripButton toolBtnPan;
        private System.Windows.Forms.Label lblStringAvgDevValue;
        private System.Windows.Forms.Label lblStringAvgDev;
        private System.Windows.Forms.Label lblStringAvgValue;
        private System.Windows.Forms.Label lblStringAvg;
    }
}
