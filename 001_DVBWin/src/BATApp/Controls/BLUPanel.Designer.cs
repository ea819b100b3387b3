namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    partial class BLUPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BLUPanel));
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision1 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision2 = new NationalInstruments.UI.AxisCustomDivision();
            NationalInstruments.UI.AxisCustomDivision axisCustomDivision3 = new NationalInstruments.UI.AxisCustomDivision();
            this.panel6 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnZoomDefault = new System.Windows.Forms.Button();
            this.btnPan = new System.Windows.Forms.Button();
            this.btnZoomOUT = new System.Windows.Forms.Button();
            this.btnZoomIN = new System.Windows.Forms.Button();
            this.btnShowPoints = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.flowLegend = new System.Windows.Forms.FlowLayoutPanel();
            this.lgndV = new NationalInstruments.UI.WindowsForms.Legend();
            this.contextMenuStripPropertyEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Color = new System.Windows.Forms.ToolStripMenuItem();
            this.property_LineColor = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.toolStripMenuItem_Style = new System.Windows.Forms.ToolStripMenuItem();
            this.property_LineStyle = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.toolStripMenuItem_Width = new System.Windows.Forms.ToolStripMenuItem();
            this.property_LineWidth = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.toolStripMenuItem_CaptionVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.property_CaptionVisible = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.legendItemV = new NationalInstruments.UI.LegendItem();
            this.scatterPlotV = new NationalInstruments.UI.ScatterPlot();
            this.xASampleTime = new NationalInstruments.UI.XAxis();
            this.yAxisV = new NationalInstruments.UI.YAxis();
            this.cbPlotV = new System.Windows.Forms.CheckBox();
            this.lgndC = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem1 = new NationalInstruments.UI.LegendItem();
            this.scatterPlotC = new NationalInstruments.UI.ScatterPlot();
            this.yAxisC = new NationalInstruments.UI.YAxis();
            this.cbPlotC = new System.Windows.Forms.CheckBox();
            this.lgndP = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem2 = new NationalInstruments.UI.LegendItem();
            this.scatterPlotP = new NationalInstruments.UI.ScatterPlot();
            this.yAxisP = new NationalInstruments.UI.YAxis();
            this.cbPlotP = new System.Windows.Forms.CheckBox();
            this.lgndR = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem3 = new NationalInstruments.UI.LegendItem();
            this.scatterPlotR = new NationalInstruments.UI.ScatterPlot();
            this.yAxisR = new NationalInstruments.UI.YAxis();
            this.cbPlotR = new System.Windows.Forms.CheckBox();
            this.lgndStringVoltage = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem5 = new NationalInstruments.UI.LegendItem();
            this.scatterPlotStringVoltage = new NationalInstruments.UI.ScatterPlot();
            this.yAxisStringVoltage = new NationalInstruments.UI.YAxis();
            this.cbPlotStringVoltage = new System.Windows.Forms.CheckBox();
            this.lgndCP = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem4 = new NationalInstruments.UI.LegendItem();
            this.scatterPlotCP = new NationalInstruments.UI.ScatterPlot();
            this.yAxisCP = new NationalInstruments.UI.YAxis();
            this.cbPlotCP = new System.Windows.Forms.CheckBox();
            this.lgndCapacity = new NationalInstruments.UI.WindowsForms.Legend();
            this.legendItem6 = new NationalInstruments.UI.LegendItem();
            this.scatterPlotCap = new NationalInstruments.UI.ScatterPlot();
            this.yAxisCap = new NationalInstruments.UI.YAxis();
            this.cbPlotCapacity = new System.Windows.Forms.CheckBox();
            this.scatterGraph1 = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolCopyImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSaveImageAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBackGround = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPropertyEditor1 = new NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor();
            this.scatterPlotCFilter = new NationalInstruments.UI.ScatterPlot();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.scatterPlot2 = new NationalInstruments.UI.ScatterPlot();
            this.panel6.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLegend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lgndV)).BeginInit();
            this.contextMenuStripPropertyEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lgndC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndStringVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).BeginInit();
            this.contextMenuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.flowLayoutPanel1);
            this.panel6.Controls.Add(this.flowLegend);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.btnZoomDefault);
            this.flowLayoutPanel1.Controls.Add(this.btnPan);
            this.flowLayoutPanel1.Controls.Add(this.btnZoomOUT);
            this.flowLayoutPanel1.Controls.Add(this.btnZoomIN);
            this.flowLayoutPanel1.Controls.Add(this.btnShowPoints);
            this.flowLayoutPanel1.Controls.Add(this.btnFilter);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnZoomDefault
            // 
            resources.ApplyResources(this.btnZoomDefault, "btnZoomDefault");
            this.btnZoomDefault.FlatAppearance.BorderSize = 0;
            this.btnZoomDefault.Name = "btnZoomDefault";
            this.btnZoomDefault.UseVisualStyleBackColor = true;
            this.btnZoomDefault.Click += new System.EventHandler(this.btnZoomDefault_Click);
            // 
            // btnPan
            // 
            this.btnPan.BackgroundImage = global::ZALRINIA.Aplikacija.aplikacijaResource.Pan_icon1;
            resources.ApplyResources(this.btnPan, "btnPan");
            this.btnPan.FlatAppearance.BorderSize = 0;
            this.btnPan.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnPan.Name = "btnPan";
            this.btnPan.UseVisualStyleBackColor = true;
            this.btnPan.Click += new System.EventHandler(this.btnPan_Click);
            // 
            // btnZoomOUT
            // 
            resources.ApplyResources(this.btnZoomOUT, "btnZoomOUT");
            this.btnZoomOUT.FlatAppearance.BorderSize = 0;
            this.btnZoomOUT.Name = "btnZoomOUT";
            this.btnZoomOUT.UseVisualStyleBackColor = true;
            this.btnZoomOUT.Click += new System.EventHandler(this.btnZoomOUT_Click);
            // 
            // btnZoomIN
            // 
            this.btnZoomIN.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnZoomIN, "btnZoomIN");
            this.btnZoomIN.FlatAppearance.BorderSize = 0;
            this.btnZoomIN.Name = "btnZoomIN";
            this.btnZoomIN.UseVisualStyleBackColor = false;
            this.btnZoomIN.Click += new System.EventHandler(this.btnZoomIN_Click);
            // 
            // btnShowPoints
            // 
            this.btnShowPoints.BackColor = System.Drawing.SystemColors.Control;
            this.btnShowPoints.BackgroundImage = global::ZALRINIA.Aplikacija.aplikacijaResource.graphPoints;
            resources.ApplyResources(this.btnShowPoints, "btnShowPoints");
            this.btnShowPoints.FlatAppearance.BorderSize = 0;
            this.btnShowPoints.Name = "btnShowPoints";
            this.btnShowPoints.UseVisualStyleBackColor = false;
            this.btnShowPoints.Click += new System.EventHandler(this.btnShowPoints_Click);
            // 
            // btnFilter
            // 
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // flowLegend
            // 
            resources.ApplyResources(this.flowLegend, "flowLegend");
            this.flowLegend.Controls.Add(this.lgndV);
            this.flowLegend.Controls.Add(this.cbPlotV);
            this.flowLegend.Controls.Add(this.lgndC);
            this.flowLegend.Controls.Add(this.cbPlotC);
            this.flowLegend.Controls.Add(this.lgndP);
            this.flowLegend.Controls.Add(this.cbPlotP);
            this.flowLegend.Controls.Add(this.lgndR);
            this.flowLegend.Controls.Add(this.cbPlotR);
            this.flowLegend.Controls.Add(this.lgndStringVoltage);
            this.flowLegend.Controls.Add(this.cbPlotStringVoltage);
            this.flowLegend.Controls.Add(this.lgndCP);
            this.flowLegend.Controls.Add(this.cbPlotCP);
            this.flowLegend.Controls.Add(this.lgndCapacity);
            this.flowLegend.Controls.Add(this.cbPlotCapacity);
            this.flowLegend.Name = "flowLegend";
            // 
            // lgndV
            // 
            this.lgndV.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndV.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItemV});
            resources.ApplyResources(this.lgndV, "lgndV");
            this.lgndV.Name = "lgndV";
            this.lgndV.Click += new System.EventHandler(this.lgndV_Click);
            // 
            // contextMenuStripPropertyEditor
            // 
            this.contextMenuStripPropertyEditor.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripPropertyEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Color,
            this.toolStripMenuItem_Style,
            this.toolStripMenuItem_Width,
            this.toolStripMenuItem_CaptionVisible});
            this.contextMenuStripPropertyEditor.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripPropertyEditor, "contextMenuStripPropertyEditor");
            this.contextMenuStripPropertyEditor.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPropertyEditor_Opening);
            // 
            // toolStripMenuItem_Color
            // 
            this.toolStripMenuItem_Color.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.property_LineColor});
            this.toolStripMenuItem_Color.Name = "toolStripMenuItem_Color";
            resources.ApplyResources(this.toolStripMenuItem_Color, "toolStripMenuItem_Color");
            // 
            // property_LineColor
            // 
            resources.ApplyResources(this.property_LineColor, "property_LineColor");
            this.property_LineColor.Name = "property_LineColor";
            this.property_LineColor.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Inline;
            // 
            // toolStripMenuItem_Style
            // 
            this.toolStripMenuItem_Style.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.property_LineStyle});
            this.toolStripMenuItem_Style.Name = "toolStripMenuItem_Style";
            resources.ApplyResources(this.toolStripMenuItem_Style, "toolStripMenuItem_Style");
            // 
            // property_LineStyle
            // 
            resources.ApplyResources(this.property_LineStyle, "property_LineStyle");
            this.property_LineStyle.Name = "property_LineStyle";
            this.property_LineStyle.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Inline;
            // 
            // toolStripMenuItem_Width
            // 
            this.toolStripMenuItem_Width.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.property_LineWidth});
            this.toolStripMenuItem_Width.Name = "toolStripMenuItem_Width";
            resources.ApplyResources(this.toolStripMenuItem_Width, "toolStripMenuItem_Width");
            // 
            // property_LineWidth
            // 
            resources.ApplyResources(this.property_LineWidth, "property_LineWidth");
            this.property_LineWidth.Name = "property_LineWidth";
            this.property_LineWidth.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Inline;
            // 
            // toolStripMenuItem_CaptionVisible
            // 
            this.toolStripMenuItem_CaptionVisible.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.property_CaptionVisible});
            this.toolStripMenuItem_CaptionVisible.Name = "toolStripMenuItem_CaptionVisible";
            resources.ApplyResources(this.toolStripMenuItem_CaptionVisible, "toolStripMenuItem_CaptionVisible");
            // 
            // property_CaptionVisible
            // 
            resources.ApplyResources(this.property_CaptionVisible, "property_CaptionVisible");
            this.property_CaptionVisible.Name = "property_CaptionVisible";
            this.property_CaptionVisible.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Inline;
            // 
            // legendItemV
            // 
            this.legendItemV.Source = this.scatterPlotV;
            // 
            // scatterPlotV
            // 
            this.scatterPlotV.HistoryCapacity = 1000000;
            this.scatterPlotV.LineColor = System.Drawing.Color.Firebrick;
            this.scatterPlotV.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotV.LineWidth = 2F;
            this.scatterPlotV.XAxis = this.xASampleTime;
            this.scatterPlotV.YAxis = this.yAxisV;
            this.scatterPlotV.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.scatterPlotV_PropertyChanged);
            // 
            // xASampleTime
            // 
            this.xASampleTime.BaseLineVisible = true;
            this.xASampleTime.Caption = global::ZALRINIA.Aplikacija.BATApp.Resources.StringResources.TimeHHMMSS;
            this.xASampleTime.EditRangeDateTimeFormatMode = NationalInstruments.UI.DateTimeFormatMode.CreateLongTimeMode();
            this.xASampleTime.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.xASampleTime.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xASampleTime.MajorDivisions.GridVisible = true;
            this.xASampleTime.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, "HH:mm:ss");
            this.xASampleTime.MinorDivisions.TickLength = 1F;
            this.xASampleTime.Mode = NationalInstruments.UI.AxisMode.AutoScaleExact;
            this.xASampleTime.Range = new NationalInstruments.UI.Range(0D, 60D);
            // 
            // yAxisV
            // 
            this.yAxisV.BaseLineVisible = true;
            this.yAxisV.Caption = "U / V";
            axisCustomDivision1.GridColor = System.Drawing.Color.Red;
            axisCustomDivision1.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            axisCustomDivision1.GridVisible = true;
            axisCustomDivision1.Text = "STOP";
            axisCustomDivision2.GridColor = System.Drawing.Color.Blue;
            axisCustomDivision2.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            axisCustomDivision2.GridVisible = true;
            axisCustomDivision2.Text = "MAX";
            axisCustomDivision2.TickColor = System.Drawing.Color.Blue;
            axisCustomDivision3.GridColor = System.Drawing.Color.DarkOrange;
            axisCustomDivision3.GridLineStyle = NationalInstruments.UI.LineStyle.Dash;
            axisCustomDivision3.GridVisible = true;
            axisCustomDivision3.Text = "WAR";
            axisCustomDivision3.TickColor = System.Drawing.Color.DarkOrange;
            this.yAxisV.CustomDivisions.AddRange(new NationalInstruments.UI.AxisCustomDivision[] {
            axisCustomDivision1,
            axisCustomDivision2,
            axisCustomDivision3});
            this.yAxisV.EditRangeDateTimeFormatMode = NationalInstruments.UI.DateTimeFormatMode.CreateLongTimeMode();
            this.yAxisV.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.yAxisV.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisV.MajorDivisions.GridVisible = true;
            this.yAxisV.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // cbPlotV
            // 
            resources.ApplyResources(this.cbPlotV, "cbPlotV");
            this.cbPlotV.Checked = true;
            this.cbPlotV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPlotV.Name = "cbPlotV";
            this.cbPlotV.UseVisualStyleBackColor = true;
            this.cbPlotV.CheckedChanged += new System.EventHandler(this.cbPlotV_CheckedChanged);
            // 
            // lgndC
            // 
            this.lgndC.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndC.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem1});
            resources.ApplyResources(this.lgndC, "lgndC");
            this.lgndC.Name = "lgndC";
            this.lgndC.Click += new System.EventHandler(this.lgndC_Click);
            // 
            // legendItem1
            // 
            this.legendItem1.Source = this.scatterPlotC;
            // 
            // scatterPlotC
            // 
            this.scatterPlotC.HistoryCapacity = 1000000;
            this.scatterPlotC.LineColor = System.Drawing.Color.Green;
            this.scatterPlotC.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotC.LineWidth = 2F;
            this.scatterPlotC.PointColor = System.Drawing.Color.Black;
            this.scatterPlotC.XAxis = this.xASampleTime;
            this.scatterPlotC.YAxis = this.yAxisC;
            this.scatterPlotC.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.scatterPlotC_PropertyChanged);
            // 
            // yAxisC
            // 
            this.yAxisC.BaseLineVisible = true;
            this.yAxisC.Caption = "I / A";
            this.yAxisC.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.yAxisC.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisC.MajorDivisions.GridVisible = true;
            this.yAxisC.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // cbPlotC
            // 
            resources.ApplyResources(this.cbPlotC, "cbPlotC");
            this.cbPlotC.Checked = true;
            this.cbPlotC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPlotC.Name = "cbPlotC";
            this.cbPlotC.UseVisualStyleBackColor = true;
            this.cbPlotC.CheckedChanged += new System.EventHandler(this.cbPlotC_CheckedChanged);
            // 
            // lgndP
            // 
            this.lgndP.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndP.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem2});
            resources.ApplyResources(this.lgndP, "lgndP");
            this.lgndP.Name = "lgndP";
            this.lgndP.Click += new System.EventHandler(this.lgndP_Click);
            // 
            // legendItem2
            // 
            this.legendItem2.Source = this.scatterPlotP;
            // 
            // scatterPlotP
            // 
            this.scatterPlotP.HistoryCapacity = 1000000;
            this.scatterPlotP.LineColor = System.Drawing.Color.DarkSlateBlue;
            this.scatterPlotP.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotP.LineWidth = 2F;
            this.scatterPlotP.XAxis = this.xASampleTime;
            this.scatterPlotP.YAxis = this.yAxisP;
            this.scatterPlotP.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.scatterPlotP_PropertyChanged);
            // 
            // yAxisP
            // 
            this.yAxisP.BaseLineVisible = true;
            this.yAxisP.Caption = "P / kW";
            this.yAxisP.CaptionPosition = NationalInstruments.UI.YAxisPosition.Right;
            this.yAxisP.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.yAxisP.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisP.MajorDivisions.GridVisible = true;
            this.yAxisP.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisP.Position = NationalInstruments.UI.YAxisPosition.Right;
            // 
            // cbPlotP
            // 
            resources.ApplyResources(this.cbPlotP, "cbPlotP");
            this.cbPlotP.Checked = true;
            this.cbPlotP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPlotP.Name = "cbPlotP";
            this.cbPlotP.UseVisualStyleBackColor = true;
            this.cbPlotP.CheckedChanged += new System.EventHandler(this.cbPlotP_CheckedChanged);
            // 
            // lgndR
            // 
            this.lgndR.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndR.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem3});
            resources.ApplyResources(this.lgndR, "lgndR");
            this.lgndR.Name = "lgndR";
            this.lgndR.Click += new System.EventHandler(this.lgndR_Click);
            // 
            // legendItem3
            // 
            this.legendItem3.Source = this.scatterPlotR;
            // 
            // scatterPlotR
            // 
            this.scatterPlotR.HistoryCapacity = 1000000;
            this.scatterPlotR.LineColor = System.Drawing.Color.MediumTurquoise;
            this.scatterPlotR.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotR.LineWidth = 2F;
            this.scatterPlotR.XAxis = this.xASampleTime;
            this.scatterPlotR.YAxis = this.yAxisR;
            this.scatterPlotR.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.scatterPlotR_PropertyChanged);
            // 
            // yAxisR
            // 
            this.yAxisR.BaseLineVisible = true;
            this.yAxisR.Caption = "R / Ω";
            this.yAxisR.CaptionPosition = NationalInstruments.UI.YAxisPosition.Right;
            this.yAxisR.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.yAxisR.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisR.MajorDivisions.GridVisible = true;
            this.yAxisR.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisR.Position = NationalInstruments.UI.YAxisPosition.Right;
            // 
            // cbPlotR
            // 
            resources.ApplyResources(this.cbPlotR, "cbPlotR");
            this.cbPlotR.Checked = true;
            this.cbPlotR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPlotR.Name = "cbPlotR";
            this.cbPlotR.UseVisualStyleBackColor = true;
            this.cbPlotR.CheckedChanged += new System.EventHandler(this.cbPlotR_CheckedChanged);
            // 
            // lgndStringVoltage
            // 
            this.lgndStringVoltage.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndStringVoltage.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem5});
            resources.ApplyResources(this.lgndStringVoltage, "lgndStringVoltage");
            this.lgndStringVoltage.Name = "lgndStringVoltage";
            // 
            // legendItem5
            // 
            this.legendItem5.Source = this.scatterPlotStringVoltage;
            // 
            // scatterPlotStringVoltage
            // 
            this.scatterPlotStringVoltage.HistoryCapacity = 1000000;
            this.scatterPlotStringVoltage.LineColor = System.Drawing.Color.Chartreuse;
            this.scatterPlotStringVoltage.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotStringVoltage.LineWidth = 2F;
            this.scatterPlotStringVoltage.XAxis = this.xASampleTime;
            this.scatterPlotStringVoltage.YAxis = this.yAxisStringVoltage;
            // 
            // yAxisStringVoltage
            // 
            this.yAxisStringVoltage.BaseLineColor = System.Drawing.Color.Lime;
            this.yAxisStringVoltage.BaseLineVisible = true;
            this.yAxisStringVoltage.Caption = "U / V";
            this.yAxisStringVoltage.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisStringVoltage.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisStringVoltage.OriginLineColor = System.Drawing.Color.Lime;
            this.yAxisStringVoltage.Visible = false;
            // 
            // cbPlotStringVoltage
            // 
            resources.ApplyResources(this.cbPlotStringVoltage, "cbPlotStringVoltage");
            this.cbPlotStringVoltage.Name = "cbPlotStringVoltage";
            this.cbPlotStringVoltage.UseVisualStyleBackColor = true;
            this.cbPlotStringVoltage.CheckedChanged += new System.EventHandler(this.cbPlotStringVoltage_CheckedChanged);
            // 
            // lgndCP
            // 
            this.lgndCP.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndCP.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem4});
            resources.ApplyResources(this.lgndCP, "lgndCP");
            this.lgndCP.Name = "lgndCP";
            this.lgndCP.Click += new System.EventHandler(this.lgndCP_Click);
            // 
            // legendItem4
            // 
            this.legendItem4.Source = this.scatterPlotCP;
            // 
            // scatterPlotCP
            // 
            this.scatterPlotCP.HistoryCapacity = 1000000;
            this.scatterPlotCP.LineColor = System.Drawing.Color.DarkOrange;
            this.scatterPlotCP.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotCP.LineWidth = 2F;
            this.scatterPlotCP.Visible = false;
            this.scatterPlotCP.XAxis = this.xASampleTime;
            this.scatterPlotCP.YAxis = this.yAxisCP;
            // 
            // yAxisCP
            // 
            this.yAxisCP.BaseLineVisible = true;
            this.yAxisCP.Caption = "Icp / A";
            this.yAxisCP.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.yAxisCP.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisCP.MajorDivisions.GridVisible = true;
            this.yAxisCP.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisCP.Visible = false;
            // 
            // cbPlotCP
            // 
            resources.ApplyResources(this.cbPlotCP, "cbPlotCP");
            this.cbPlotCP.Name = "cbPlotCP";
            this.cbPlotCP.UseVisualStyleBackColor = true;
            this.cbPlotCP.CheckedChanged += new System.EventHandler(this.cbPlotCP_CheckedChanged);
            // 
            // lgndCapacity
            // 
            this.lgndCapacity.ContextMenuStrip = this.contextMenuStripPropertyEditor;
            this.lgndCapacity.Items.AddRange(new NationalInstruments.UI.LegendItem[] {
            this.legendItem6});
            resources.ApplyResources(this.lgndCapacity, "lgndCapacity");
            this.lgndCapacity.Name = "lgndCapacity";
            // 
            // legendItem6
            // 
            this.legendItem6.Source = this.scatterPlotCap;
            // 
            // scatterPlotCap
            // 
            this.scatterPlotCap.HistoryCapacity = 1000000;
            this.scatterPlotCap.LineColor = System.Drawing.Color.Goldenrod;
            this.scatterPlotCap.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotCap.LineWidth = 2F;
            this.scatterPlotCap.Visible = false;
            this.scatterPlotCap.XAxis = this.xASampleTime;
            this.scatterPlotCap.YAxis = this.yAxisCap;
            this.scatterPlotCap.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.scatterPlotCap_PropertyChanged);
            // 
            // yAxisCap
            // 
            this.yAxisCap.BaseLineVisible = true;
            this.yAxisCap.Caption = "Ah";
            this.yAxisCap.MajorDivisions.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.yAxisCap.MajorDivisions.GridLineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.yAxisCap.MajorDivisions.GridVisible = true;
            this.yAxisCap.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.yAxisCap.Visible = false;
            // 
            // cbPlotCapacity
            // 
            resources.ApplyResources(this.cbPlotCapacity, "cbPlotCapacity");
            this.cbPlotCapacity.Name = "cbPlotCapacity";
            this.cbPlotCapacity.UseVisualStyleBackColor = true;
            this.cbPlotCapacity.CheckedChanged += new System.EventHandler(this.cbPlotCapacity_CheckedChanged);
            // 
            // scatterGraph1
            // 
            resources.ApplyResources(this.scatterGraph1, "scatterGraph1");
            this.scatterGraph1.Border = NationalInstruments.UI.Border.None;
            this.scatterGraph1.ContextMenuStrip = this.contextMenuGrid;
            this.scatterGraph1.Name = "scatterGraph1";
            this.scatterGraph1.PlotAreaBorder = NationalInstruments.UI.Border.None;
            this.scatterGraph1.PlotAreaColor = System.Drawing.Color.White;
            this.scatterGraph1.PlotAreaImageAlignment = NationalInstruments.UI.ImageAlignment.Center;
            this.scatterGraph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlotV,
            this.scatterPlotC,
            this.scatterPlotP,
            this.scatterPlotR,
            this.scatterPlotCP,
            this.scatterPlotCFilter,
            this.scatterPlotStringVoltage,
            this.scatterPlotCap});
            this.scatterGraph1.UseColorGenerator = true;
            this.scatterGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xASampleTime});
            this.scatterGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxisV,
            this.yAxisC,
            this.yAxisP,
            this.yAxisR,
            this.yAxisCP,
            this.yAxisStringVoltage,
            this.yAxisCap});
            this.scatterGraph1.ZoomAnimation = false;
            this.scatterGraph1.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.scatterGraph1_XAxisRangeChanged);
            this.scatterGraph1.PlotDataChanged += new NationalInstruments.UI.XYPlotDataChangedEventHandler(this.scatterGraph1_PlotDataChanged);
            this.scatterGraph1.Click += new System.EventHandler(this.scatterGraph1_Click);
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolCopyImage,
            this.toolSaveImageAs,
            this.toolStripSeparator1,
            this.toolGrid,
            this.toolBackGround});
            this.contextMenuGrid.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuGrid, "contextMenuGrid");
            // 
            // toolCopyImage
            // 
            this.toolCopyImage.Name = "toolCopyImage";
            resources.ApplyResources(this.toolCopyImage, "toolCopyImage");
            this.toolCopyImage.Click += new System.EventHandler(this.toolCopyImage_Click);
            // 
            // toolSaveImageAs
            // 
            this.toolSaveImageAs.Name = "toolSaveImageAs";
            resources.ApplyResources(this.toolSaveImageAs, "toolSaveImageAs");
            this.toolSaveImageAs.Click += new System.EventHandler(this.toolSaveImageAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolGrid
            // 
            this.toolGrid.Checked = true;
            this.toolGrid.CheckOnClick = true;
            this.toolGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolGrid.Name = "toolGrid";
            resources.ApplyResources(this.toolGrid, "toolGrid");
            this.toolGrid.CheckedChanged += new System.EventHandler(this.toolGrid_CheckedChanged);
            // 
            // toolBackGround
            // 
            this.toolBackGround.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPropertyEditor1});
            this.toolBackGround.Name = "toolBackGround";
            resources.ApplyResources(this.toolBackGround, "toolBackGround");
            // 
            // toolStripPropertyEditor1
            // 
            resources.ApplyResources(this.toolStripPropertyEditor1, "toolStripPropertyEditor1");
            this.toolStripPropertyEditor1.Name = "toolStripPropertyEditor1";
            this.toolStripPropertyEditor1.RenderMode = NationalInstruments.UI.PropertyEditorRenderMode.Inline;
            this.toolStripPropertyEditor1.Source = new NationalInstruments.UI.PropertyEditorSource(this.scatterGraph1, "PlotAreaColor");
            // 
            // scatterPlotCFilter
            // 
            this.scatterPlotCFilter.HistoryCapacity = 1000000;
            this.scatterPlotCFilter.LineColor = System.Drawing.Color.OrangeRed;
            this.scatterPlotCFilter.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlotCFilter.LineWidth = 2F;
            this.scatterPlotCFilter.XAxis = this.xASampleTime;
            this.scatterPlotCFilter.YAxis = this.yAxisC;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.HistoryCapacity = 1000000;
            this.scatterPlot1.LineColor = System.Drawing.Color.Firebrick;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.LineWidth = 2F;
            this.scatterPlot1.XAxis = this.xASampleTime;
            this.scatterPlot1.YAxis = this.yAxisV;
            // 
            // scatterPlot2
            // 
            this.scatterPlot2.HistoryCapacity = 1000000;
            this.scatterPlot2.LineColor = System.Drawing.Color.Firebrick;
            this.scatterPlot2.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot2.LineWidth = 2F;
            this.scatterPlot2.XAxis = this.xASampleTime;
            this.scatterPlot2.YAxis = this.yAxisV;
            // 
            // BLUPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.scatterGraph1);
            this.Name = "BLUPanel";
            resources.ApplyResources(this, "$this");
            this.panel6.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLegend.ResumeLayout(false);
            this.flowLegend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lgndV)).EndInit();
            this.contextMenuStripPropertyEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lgndC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndStringVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lgndCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scatterGraph1)).EndInit();
            this.contextMenuGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.FlowLayoutPanel flowLegend;
        private NationalInstruments.UI.WindowsForms.Legend lgndV;
        private NationalInstruments.UI.LegendItem legendItemV;
        private System.Windows.Forms.CheckBox cbPlotV;
        private NationalInstruments.UI.WindowsForms.Legend lgndC;
        private NationalInstruments.UI.LegendItem legendItem1;
        public System.Windows.Forms.CheckBox cbPlotC;
        private NationalInstruments.UI.WindowsForms.Legend lgndP;
        private NationalInstruments.UI.LegendItem legendItem2;
        private System.Windows.Forms.CheckBox cbPlotP;
        private NationalInstruments.UI.WindowsForms.Legend lgndR;
        private NationalInstruments.UI.LegendItem legendItem3;
        private System.Windows.Forms.CheckBox cbPlotR;
        private NationalInstruments.UI.WindowsForms.Legend lgndCP;
        private NationalInstruments.UI.LegendItem legendItem4;
        private System.Windows.Forms.CheckBox cbPlotCP;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterGraph1;
        private NationalInstruments.UI.ScatterPlot scatterPlotV;
        private NationalInstruments.UI.XAxis xASampleTime;
        private NationalInstruments.UI.YAxis yAxisV;
        private NationalInstruments.UI.ScatterPlot scatterPlotC;
        private NationalInstruments.UI.YAxis yAxisC;
        private NationalInstruments.UI.ScatterPlot scatterPlotP;
        private NationalInstruments.UI.YAxis yAxisP;
        private NationalInstruments.UI.ScatterPlot scatterPlotR;
        private NationalInstruments.UI.YAxis yAxisR;
        private NationalInstruments.UI.ScatterPlot scatterPlotCP;
        private NationalInstruments.UI.YAxis yAxisCP;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPropertyEditor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Color;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor property_LineColor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Style;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor property_LineStyle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Width;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor property_LineWidth;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CaptionVisible;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor property_CaptionVisible;
        private System.Windows.Forms.ContextMenuStrip contextMenuGrid;
        private System.Windows.Forms.ToolStripMenuItem toolCopyImage;
        private System.Windows.Forms.ToolStripMenuItem toolSaveImageAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolGrid;
        private System.Windows.Forms.ToolStripMenuItem toolBackGround;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor toolStripPropertyEditor1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnZoomIN;
        private System.Windows.Forms.Button btnZoomOUT;
        private System.Windows.Forms.Button btnZoomDefault;
        private System.Windows.Forms.Button btnFilter;
        private NationalInstruments.UI.ScatterPlot scatterPlotCFilter;
        private System.Windows.Forms.Button btnPan;
        private System.Windows.Forms.Button btnShowPoints;
        private NationalInstruments.UI.WindowsForms.Legend lgndStringVoltage;
        private NationalInstruments.UI.LegendItem legendItem5;
        private NationalInstruments.UI.ScatterPlot scatterPlotStringVoltage;
        private System.Windows.Forms.CheckBox cbPlotStringVoltage;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.ScatterPlot scatterPlot2;
        private NationalInstruments.UI.YAxis yAxisStringVoltage;
        private NationalInstruments.UI.WindowsForms.Legend lgndCapacity;
        private NationalInstruments.UI.LegendItem legendItem6;
        private NationalInstruments.UI.ScatterPlot scatterPlotCap;
        private NationalInstruments.UI.YAxis yAxisCap;
        private System.Windows.Forms.CheckBox cbPlotCapacity;
    }
}
