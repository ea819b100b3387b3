namespace ZALRINIA.Aplikacija.BATApp.Controls {
  using System.Drawing;
  using System.Windows.Forms;
  using System.Windows.Forms.DataVisualization.Charting;

  partial class TabCellResistanceMeasurment {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabCellResistanceMeasurment));
      ChartArea lineChartArea = new ChartArea();
      DataGridViewCellStyle valuesCellStyle = new DataGridViewCellStyle();
      ChartArea histogramChartArea = new ChartArea();
      ChartArea refChartArea = new ChartArea();
      panelV_v = new Panel();
      tbDateTime = new TextBox();
      lblDateTime = new Label();
      tlpMins = new TableLayoutPanel();
      lblMin = new Label();
      lblMax = new Label();
      tbMin = new TextBox();
      tbMax = new TextBox();
      lblTotal = new Label();
      lblAvg = new Label();
      tbSum = new TextBox();
      tbAvg = new TextBox();
      lbltestnumber = new Label();
      cbActiveTest = new ComboBox();
      flowLayoutPanelV = new FlowLayoutPanel();
      toolStrip3 = new ToolStrip();
      toolStripBtnLine = new ToolStripButton();
      toolStripBtnGraph = new ToolStripButton();
      toolStripBtnTable = new ToolStripButton();
      tsbSettings = new ToolStripButton();
      expP_V = new DevComponents.DotNetBar.ExpandablePanel();
      btnCancel = new Button();
      btnConfirm = new Button();
      numValueBVRMan = new NationalInstruments.UI.WindowsForms.NumericEdit();
      numCellBVRMan = new NationalInstruments.UI.WindowsForms.NumericEdit();
      lblNewValue = new Label();
      label29 = new Label();
      rbInsert = new RadioButton();
      rbEdit = new RadioButton();
      panelVline = new Panel();
      tbTotal = new Panel();
      checkedListBox1 = new CheckedListBox();
      cbSelectAll = new CheckBox();
      chart_line = new Chart();
      panelVtable = new Panel();
      dgvIBARValues = new DevComponents.DotNetBar.Controls.DataGridViewX();
      panelVchart = new Panel();
      lblStusTesting = new Label();
      chartHistogram = new Chart();
      panelRChartRef = new Panel();
      label2 = new Label();
      chart1 = new Chart();
      panelV_v.SuspendLayout();
      tlpMins.SuspendLayout();
      flowLayoutPanelV.SuspendLayout();
      toolStrip3.SuspendLayout();
      expP_V.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)numValueBVRMan).BeginInit();
      ((System.ComponentModel.ISupportInitialize)numCellBVRMan).BeginInit();
      panelVline.SuspendLayout();
      tbTotal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)chart_line).BeginInit();
      panelVtable.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgvIBARValues).BeginInit();
      panelVchart.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)chartHistogram).BeginInit();
      panelRChartRef.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)chart1).BeginInit();
      SuspendLayout();
      //
      // panelV_v
      //
      panelV_v.Controls.Add(tbDateTime);
      panelV_v.Controls.Add(lblDateTime);
      panelV_v.Controls.Add(tlpMins);
      panelV_v.Controls.Add(lbltestnumber);
      panelV_v.Controls.Add(cbActiveTest);
      panelV_v.Controls.Add(flowLayoutPanelV);
      resources.ApplyResources(panelV_v, "panelV_v");
      panelV_v.Name = "panelV_v";
      //
      // tbDateTime
      //
      resources.ApplyResources(tbDateTime, "tbDateTime");
      tbDateTime.Name = "tbDateTime";
      //
      // lblDateTime
      //
      resources.ApplyResources(lblDateTime, "lblDateTime");
      lblDateTime.Name = "lblDateTime";
      //
      // tlpMins
      //
      resources.ApplyResources(tlpMins, "tlpMins");
      tlpMins.Controls.Add(lblMin, 0, 0);
      tlpMins.Controls.Add(lblMax, 0, 1);
      tlpMins.Controls.Add(tbMin, 1, 0);
      tlpMins.Controls.Add(tbMax, 1, 1);
      tlpMins.Controls.Add(lblTotal, 3, 0);
      tlpMins.Controls.Add(lblAvg, 3, 1);
      tlpMins.Controls.Add(tbSum, 4, 0);
      tlpMins.Controls.Add(tbAvg, 4, 1);
      tlpMins.Name = "tlpMins";
      //
      // lblMin
      //
      lblMin.BackColor = Color.Transparent;
      resources.ApplyResources(lblMin, "lblMin");
      lblMin.Name = "lblMin";
      //
      // lblMax
      //
      lblMax.BackColor = Color.Transparent;
      resources.ApplyResources(lblMax, "lblMax");
      lblMax.Name = "lblMax";
      //
      // tbMin
      //
      resources.ApplyResources(tbMin, "tbMin");
      tbMin.Name = "tbMin";
      //
      // tbMax
      //
      resources.ApplyResources(tbMax, "tbMax");
      tbMax.Name = "tbMax";
      //
      // lblTotal
      //
      resources.ApplyResources(lblTotal, "lblTotal");
      lblTotal.Name = "lblTotal";
      //
      // lblAvg
      //
      resources.ApplyResources(lblAvg, "lblAvg");
      lblAvg.Name = "lblAvg";
      //
      // tbSum
      //
      resources.ApplyResources(tbSum, "tbSum");
      tbSum.Name = "tbSum";
      //
      // tbAvg
      //
      tbAvg.Cursor = Cursors.IBeam;
      resources.ApplyResources(tbAvg, "tbAvg");
      tbAvg.Name = "tbAvg";
      //
      // lbltestnumber
      //
      resources.ApplyResources(lbltestnumber, "lbltestnumber");
      lbltestnumber.Name = "lbltestnumber";
      //
      // cbActiveTest
      //
      cbActiveTest.DropDownStyle = ComboBoxStyle.DropDownList;
      cbActiveTest.FormattingEnabled = true;
      resources.ApplyResources(cbActiveTest, "cbActiveTest");
      cbActiveTest.Name = "cbActiveTest";
      cbActiveTest.SelectedIndexChanged += new System.EventHandler(cbActiveTest_SelectedIndexChanged);
      //
      // flowLayoutPanelV
      //
      resources.ApplyResources(flowLayoutPanelV, "flowLayoutPanelV");
      flowLayoutPanelV.Controls.Add(toolStrip3);
      flowLayoutPanelV.Name = "flowLayoutPanelV";
      //
      // toolStrip3
      //
      toolStrip3.ImageScalingSize = new Size(20, 20);
      toolStrip3.Items.AddRange(new ToolStripItem[] {
          toolStripBtnLine,
          toolStripBtnGraph,
          toolStripBtnTable,
          tsbSettings});
      resources.ApplyResources(toolStrip3, "toolStrip3");
      toolStrip3.Name = "toolStrip3";
      //
      // toolStripBtnLine
      //
      toolStripBtnLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(toolStripBtnLine, "toolStripBtnLine");
      toolStripBtnLine.Name = "toolStripBtnLine";
      toolStripBtnLine.Click += new System.EventHandler(toolStripBtnLine_Click);
      //
      // toolStripBtnGraph
      //
      resources.ApplyResources(toolStripBtnGraph, "toolStripBtnGraph");
      toolStripBtnGraph.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripBtnGraph.Name = "toolStripBtnGraph";
      toolStripBtnGraph.Click += new System.EventHandler(toolStripBtnGraph_Click);
      //
      // toolStripBtnTable
      //
      resources.ApplyResources(toolStripBtnTable, "toolStripBtnTable");
      toolStripBtnTable.DisplayStyle = ToolStripItemDisplayStyle.Image;
      toolStripBtnTable.Name = "toolStripBtnTable";
      toolStripBtnTable.Click += new System.EventHandler(toolStripBtnTable_Click);
      //
      // tsbSettings
      //
      tsbSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
      tsbSettings.Image = global::ZALRINIA.Aplikacija.Properties.Resources.iconfinder_Settings_408409;
      resources.ApplyResources(tsbSettings, "tsbSettings");
      tsbSettings.Name = "tsbSettings";
      tsbSettings.Click += new System.EventHandler(toolStripButton1_Click);
      //
      // expP_V
      //
      expP_V.CanvasColor = SystemColors.Control;
      expP_V.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.LeftToRight;
      expP_V.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      expP_V.Controls.Add(btnCancel);
      expP_V.Controls.Add(btnConfirm);
      expP_V.Controls.Add(numValueBVRMan);
      expP_V.Controls.Add(numCellBVRMan);
      expP_V.Controls.Add(lblNewValue);
      expP_V.Controls.Add(label29);
      expP_V.Controls.Add(rbInsert);
      expP_V.Controls.Add(rbEdit);
      resources.ApplyResources(expP_V, "expP_V");
      expP_V.ExpandButtonAlignment = DevComponents.DotNetBar.eTitleButtonAlignment.Left;
      expP_V.Expanded = false;
      expP_V.ExpandedBounds = new Rectangle(0, 85, 203, 269);
      expP_V.ExpandOnTitleClick = true;
      expP_V.Name = "expP_V";
      expP_V.Style.Alignment = StringAlignment.Center;
      expP_V.Style.BorderColor.Color = SystemColors.ControlDark;
      expP_V.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      expP_V.Style.GradientAngle = 90;
      expP_V.TitleHeight = 32;
      expP_V.TitleStyle.Alignment = StringAlignment.Center;
      expP_V.TitleStyle.BackColor2.Color = SystemColors.Control;
      expP_V.TitleStyle.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
      expP_V.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
      expP_V.TitleStyle.BorderColor.Color = SystemColors.ControlDark;
      expP_V.TitleStyle.ForeColor.Color = Color.FromArgb(64, 64, 64);
      expP_V.TitleStyle.GradientAngle = 90;
      //
      // btnCancel
      //
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.Name = "btnCancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += new System.EventHandler(btnCancel_Click);
      //
      // btnConfirm
      //
      resources.ApplyResources(btnConfirm, "btnConfirm");
      btnConfirm.Name = "btnConfirm";
      btnConfirm.UseVisualStyleBackColor = true;
      btnConfirm.Click += new System.EventHandler(btnConfirm_Click);
      //
      // numValueBVRMan
      //
      numValueBVRMan.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
      numValueBVRMan.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons
                                       | NationalInstruments.UI.NumericEditInteractionModes.Text;
      resources.ApplyResources(numValueBVRMan, "numValueBVRMan");
      numValueBVRMan.Name = "numValueBVRMan";
      //
      // numCellBVRMan
      //
      numCellBVRMan.CoercionIntervalBase = 1D;
      numCellBVRMan.CoercionMode = NationalInstruments.UI.NumericCoercionMode.ToInterval;
      numCellBVRMan.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
      numCellBVRMan.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons
                                      | NationalInstruments.UI.NumericEditInteractionModes.Text;
      resources.ApplyResources(numCellBVRMan, "numCellBVRMan");
      numCellBVRMan.Name = "numCellBVRMan";
      numCellBVRMan.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
      numCellBVRMan.Range = new NationalInstruments.UI.Range(1D, 256D);
      numCellBVRMan.Value = 1D;
      //
      // lblNewValue
      //
      resources.ApplyResources(lblNewValue, "lblNewValue");
      lblNewValue.Name = "lblNewValue";
      //
      // label29
      //
      resources.ApplyResources(label29, "label29");
      label29.Name = "label29";
      //
      // rbInsert
      //
      resources.ApplyResources(rbInsert, "rbInsert");
      rbInsert.Name = "rbInsert";
      rbInsert.UseVisualStyleBackColor = true;
      //
      // rbEdit
      //
      resources.ApplyResources(rbEdit, "rbEdit");
      rbEdit.Checked = true;
      rbEdit.Name = "rbEdit";
      rbEdit.TabStop = true;
      rbEdit.UseVisualStyleBackColor = true;
      //
      // panelVline
      //
      resources.ApplyResources(panelVline, "panelVline");
      panelVline.Controls.Add(tbTotal);
      panelVline.Controls.Add(chart_line);
      panelVline.Name = "panelVline";
      //
      // tbTotal
      //
      tbTotal.Controls.Add(checkedListBox1);
      tbTotal.Controls.Add(cbSelectAll);
      resources.ApplyResources(tbTotal, "tbTotal");
      tbTotal.Name = "tbTotal";
      //
      // checkedListBox1
      //
      resources.ApplyResources(checkedListBox1, "checkedListBox1");
      checkedListBox1.CheckOnClick = true;
      checkedListBox1.FormattingEnabled = true;
      checkedListBox1.Name = "checkedListBox1";
      checkedListBox1.SelectedValueChanged += new System.EventHandler(checkedListBox1_SelectedValueChanged);
      //
      // cbSelectAll
      //
      resources.ApplyResources(cbSelectAll, "cbSelectAll");
      cbSelectAll.Checked = true;
      cbSelectAll.CheckState = CheckState.Checked;
      cbSelectAll.Name = "cbSelectAll";
      cbSelectAll.UseVisualStyleBackColor = true;
      cbSelectAll.CheckedChanged += new System.EventHandler(cbSelectAll_CheckedChanged);
      //
      // chart_line
      //
      resources.ApplyResources(chart_line, "chart_line");
      lineChartArea.Name = "ChartArea1";
      chart_line.ChartAreas.Add(lineChartArea);
      chart_line.Name = "chart_line";
      chart_line.Palette = ChartColorPalette.Pastel;
      chart_line.GetToolTipText += new System.EventHandler<ToolTipEventArgs>(chart_line_GetToolTipText);
      //
      // panelVtable
      //
      resources.ApplyResources(panelVtable, "panelVtable");
      panelVtable.Controls.Add(dgvIBARValues);
      panelVtable.Name = "panelVtable";
      //
      // dgvIBARValues
      //
      dgvIBARValues.AllowUserToAddRows = false;
      dgvIBARValues.AllowUserToDeleteRows = false;
      dgvIBARValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      dgvIBARValues.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgvIBARValues.ColumnHeadersVisible = false;
      valuesCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      valuesCellStyle.BackColor = SystemColors.Window;
      valuesCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      valuesCellStyle.ForeColor = SystemColors.ControlText;
      valuesCellStyle.SelectionBackColor = SystemColors.Highlight;
      valuesCellStyle.SelectionForeColor = SystemColors.ControlText;
      valuesCellStyle.WrapMode = DataGridViewTriState.False;
      dgvIBARValues.DefaultCellStyle = valuesCellStyle;
      resources.ApplyResources(dgvIBARValues, "dgvIBARValues");
      dgvIBARValues.GridColor = Color.FromArgb(208, 215, 229);
      dgvIBARValues.Name = "dgvIBARValues";
      dgvIBARValues.ReadOnly = true;
      dgvIBARValues.RowHeadersVisible = false;
      dgvIBARValues.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvIBARValues_CellFormatting);
      dgvIBARValues.Resize += new System.EventHandler(dgvIBARValues_Resize);
      //
      // panelVchart
      //
      resources.ApplyResources(panelVchart, "panelVchart");
      panelVchart.Controls.Add(lblStusTesting);
      panelVchart.Controls.Add(chartHistogram);
      panelVchart.Name = "panelVchart";
      //
      // lblStusTesting
      //
      resources.ApplyResources(lblStusTesting, "lblStusTesting");
      lblStusTesting.ForeColor = Color.Gray;
      lblStusTesting.Name = "lblStusTesting";
      //
      // chartHistogram
      //
      histogramChartArea.Name = "ChartArea1";
      chartHistogram.ChartAreas.Add(histogramChartArea);
      resources.ApplyResources(chartHistogram, "chartHistogram");
      chartHistogram.Name = "chartHistogram";
      chartHistogram.Palette = ChartColorPalette.Pastel;
      chartHistogram.GetToolTipText += new System.EventHandler<ToolTipEventArgs>(chartHistogram_GetToolTipText);
      chartHistogram.MouseClick += new MouseEventHandler(chartHistogram_MouseClick);
      //
      // panelRChartRef
      //
      resources.ApplyResources(panelRChartRef, "panelRChartRef");
      panelRChartRef.Controls.Add(label2);
      panelRChartRef.Controls.Add(chart1);
      panelRChartRef.Name = "panelRChartRef";
      //
      // label2
      //
      resources.ApplyResources(label2, "label2");
      label2.ForeColor = Color.Gray;
      label2.Name = "label2";
      //
      // chart1
      //
      refChartArea.Name = "ChartArea1";
      chart1.ChartAreas.Add(refChartArea);
      resources.ApplyResources(chart1, "chart1");
      chart1.Name = "chart1";
      chart1.Palette = ChartColorPalette.Pastel;
      chart1.SelectionRangeChanging += new System.EventHandler<CursorEventArgs>(chart1_SelectionRangeChanging);
      chart1.SelectionRangeChanged += new System.EventHandler<CursorEventArgs>(chart1_SelectionRangeChanged);
      //
      // TabCellResistanceMeasurment
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(expP_V);
      Controls.Add(panelVline);
      Controls.Add(panelVtable);
      Controls.Add(panelVchart);
      Controls.Add(panelRChartRef);
      Controls.Add(panelV_v);
      Name = "TabCellResistanceMeasurment";
      panelV_v.ResumeLayout(false);
      panelV_v.PerformLayout();
      tlpMins.ResumeLayout(false);
      tlpMins.PerformLayout();
      flowLayoutPanelV.ResumeLayout(false);
      flowLayoutPanelV.PerformLayout();
      toolStrip3.ResumeLayout(false);
      toolStrip3.PerformLayout();
      expP_V.ResumeLayout(false);
      expP_V.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)numValueBVRMan).EndInit();
      ((System.ComponentModel.ISupportInitialize)numCellBVRMan).EndInit();
      panelVline.ResumeLayout(false);
      tbTotal.ResumeLayout(false);
      tbTotal.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)chart_line).EndInit();
      panelVtable.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgvIBARValues).EndInit();
      panelVchart.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)chartHistogram).EndInit();
      panelRChartRef.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)chart1).EndInit();
      ResumeLayout(false);
    }

    private Panel panelV_v;
    private FlowLayoutPanel flowLayoutPanelV;
    private ToolStrip toolStrip3;
    private ToolStripButton toolStripBtnLine;
    private ToolStripButton toolStripBtnGraph;
    private ToolStripButton toolStripBtnTable;
    private DevComponents.DotNetBar.ExpandablePanel expP_V;
    private Button btnCancel;
    private Button btnConfirm;
    private NationalInstruments.UI.WindowsForms.NumericEdit numValueBVRMan;
    private NationalInstruments.UI.WindowsForms.NumericEdit numCellBVRMan;
    private Label lblNewValue;
    private Label label29;
    private RadioButton rbInsert;
    private RadioButton rbEdit;
    private Panel panelVline;
    private Panel tbTotal;
    private CheckedListBox checkedListBox1;
    private CheckBox cbSelectAll;
    private Chart chart_line;
    private Panel panelVtable;
    private DevComponents.DotNetBar.Controls.DataGridViewX dgvIBARValues;
    private Panel panelVchart;
    private Label lblStusTesting;
    private Chart chartHistogram;
    private Panel panelRChartRef;
    private Label label2;
    private Chart chart1;
    private Label lbltestnumber;
    public ComboBox cbActiveTest;
    private ToolStripButton tsbSettings;
    private TableLayoutPanel tlpMins;
    private Label lblMin;
    private Label lblMax;
    private TextBox tbMin;
    private TextBox tbMax;
    private Label lblTotal;
    private Label lblAvg;
    private TextBox tbSum;
    private TextBox tbAvg;
    private TextBox tbDateTime;
    private Label lblDateTime;
  }
}
