using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.DataBase
{
    partial class NewBattery
    {
        private IContainer components;
        private TabControl tabCtrlNewBattery;
        private TabPage tabPageLocation;
        private TabPage tabPageBatteryInfo;
        private TabPage tabPageReferentValues;
        private Label lblLocationNotes;
        private RichTextBox rtbLocationNotes;
        private GroupBox gbLocation2;
        private Label lblEmail;
        private Label lblReportingTo;
        private GroupBox gbLocation1;
        private Label lblTown;
        private Label lblUserName;
        private Label lblLocation;
        private Label lblLocationNo;
        private Label lblBatteryInfoNotes;
        private RichTextBox rtbBatteryInfoNotes;
        private GroupBox gbBatteryInfo2;
        private Label lblRatedCapacity;
        private Label lblSerialNumber;
        private Label lblBatteryCellVoltage;
        private Label lblTypeOfLoad;
        private Label lblCommisionDate;
        private GroupBox gbBatteryInfo1;
        private Label label7;
        private Label lblNumOfCells;
        private Label lblManufactoryDate;
        private Label lblBatteryModel;
        private Label lblManufacturer;
        private Label lblBatteryID;
        private ComboBox cbEmail;
        private ComboBox cbReporting;
        private ComboBox cbTown;
        private ComboBox cbUserName;
        private ComboBox cbLocation;
        private ComboBox cbLocationNo;
        private ComboBox cbSerialNumber;
        private ComboBox cbTypeOfLoad;
        private ComboBox cbBatteryModel;
        private ComboBox cbManufacturer;
        private Label lblMax;
        private Label lblMin;
        private GroupBox gbInternalResistance;
        private Label lblImpedance;
        private GroupBox gbDischargeTest;
        private Label lblCapacity;
        private Label lblCapacityAh;
        private Label lblTestCurrent;
        private Label lblTestTime;
        private GroupBox gbTemperature;
        private Label lblAmbTemperature;
        private Label lblCellTemperature;
        private GroupBox gbIntercell;
        private Label lblSpecificGravity;
        private Label lblInterCellVoltage;
        private GroupBox gbBatteryVoltage;
        private Label lblCellVoltage;
        private Label lblStringVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxImpedance;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinImpedance;
        private ComboBox cbSeconds;
        private ComboBox cbMinutes;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxCapacityPercent;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinCapacityPercent;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxCapacityAh;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinCapacityAh;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditTestCurrentKt;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditTestCurrent;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxAmbientTemperature;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinAmbientTemperature;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxCellTemperature;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinCellTemperature;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxSpecGravity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinSpecGravity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxIntercellVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinIntercellVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxCellVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinCellVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMaxStringVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditMinStringVoltage;
        private ToolStrip toolStripSaving;
        private ToolStripButton toolStripBtnSave;
        private ToolStripButton toolStripBtnSaveMerge;
        private CheckBox cbKt;
        private Panel pnlTabCtrl;
        private DateTimePicker dateTimePickerCommision;
        private DateTimePicker dateTimePickerManufacturing;
        private Button btnCancel;
        private Button btnSave;
        private ErrorProvider errorProviderLocation;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditRatedCapacity;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditCellVoltage;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditNumberOfCells;
        private Panel pnlButtons;
        private NationalInstruments.UI.WindowsForms.NumericEdit numEditHours;
        private ComboBox cbBatteryID;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ApplyControlResources(ComponentResourceManager resources, Control control, string name)
        {
            resources.ApplyResources(control, name);
            // A tab page shows no error; under Mono an error icon would have to be added to its TabControl, which takes only tab pages.
            if (!(control is TabPage))
            {
                errorProviderLocation.SetError(control, resources.GetString(name + ".Error"));
                errorProviderLocation.SetIconAlignment(control, (ErrorIconAlignment)resources.GetObject(name + ".IconAlignment"));
                errorProviderLocation.SetIconPadding(control, (int)resources.GetObject(name + ".IconPadding"));
            }
            control.Name = name;
        }

        private static void AddResourceItems(ComponentResourceManager resources, ComboBox comboBox, string key, int count)
        {
            for (int i = 0; i < count; i++)
            {
                comboBox.Items.Add(resources.GetString(i == 0 ? key : key + i));
            }
        }

        private static void SetupLimitEdit(NationalInstruments.UI.WindowsForms.NumericEdit edit, bool coerceToRange,
            NationalInstruments.UI.AfterChangeNumericValueEventHandler handler)
        {
            if (coerceToRange)
                edit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            edit.Range = new NationalInstruments.UI.Range(0, double.PositiveInfinity);
            if (handler != null)
                edit.AfterChangeValue += handler;
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewBattery));
            tabCtrlNewBattery = new TabControl();
            tabPageLocation = new TabPage();
            lblLocationNotes = new Label();
            rtbLocationNotes = new RichTextBox();
            gbLocation2 = new GroupBox();
            cbEmail = new ComboBox();
            cbReporting = new ComboBox();
            lblEmail = new Label();
            lblReportingTo = new Label();
            gbLocation1 = new GroupBox();
            cbTown = new ComboBox();
            cbUserName = new ComboBox();
            cbLocation = new ComboBox();
            cbLocationNo = new ComboBox();
            lblTown = new Label();
            lblUserName = new Label();
            lblLocation = new Label();
            lblLocationNo = new Label();
            tabPageBatteryInfo = new TabPage();
            lblBatteryInfoNotes = new Label();
            rtbBatteryInfoNotes = new RichTextBox();
            gbBatteryInfo2 = new GroupBox();
            numEditRatedCapacity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditCellVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            dateTimePickerCommision = new DateTimePicker();
            cbSerialNumber = new ComboBox();
            cbTypeOfLoad = new ComboBox();
            lblRatedCapacity = new Label();
            lblSerialNumber = new Label();
            lblBatteryCellVoltage = new Label();
            lblTypeOfLoad = new Label();
            lblCommisionDate = new Label();
            gbBatteryInfo1 = new GroupBox();
            cbBatteryID = new ComboBox();
            numEditNumberOfCells = new NationalInstruments.UI.WindowsForms.NumericEdit();
            dateTimePickerManufacturing = new DateTimePicker();
            cbBatteryModel = new ComboBox();
            cbManufacturer = new ComboBox();
            label7 = new Label();
            lblNumOfCells = new Label();
            lblManufactoryDate = new Label();
            lblBatteryModel = new Label();
            lblManufacturer = new Label();
            lblBatteryID = new Label();
            tabPageReferentValues = new TabPage();
            lblMax = new Label();
            lblMin = new Label();
            gbInternalResistance = new GroupBox();
            numEditMaxImpedance = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinImpedance = new NationalInstruments.UI.WindowsForms.NumericEdit();
            lblImpedance = new Label();
            gbDischargeTest = new GroupBox();
            numEditHours = new NationalInstruments.UI.WindowsForms.NumericEdit();
            cbKt = new CheckBox();
            cbSeconds = new ComboBox();
            cbMinutes = new ComboBox();
            numEditMaxCapacityPercent = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinCapacityPercent = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMaxCapacityAh = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinCapacityAh = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditTestCurrentKt = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditTestCurrent = new NationalInstruments.UI.WindowsForms.NumericEdit();
            lblCapacity = new Label();
            lblCapacityAh = new Label();
            lblTestCurrent = new Label();
            lblTestTime = new Label();
            gbTemperature = new GroupBox();
            numEditMaxAmbientTemperature = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinAmbientTemperature = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMaxCellTemperature = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinCellTemperature = new NationalInstruments.UI.WindowsForms.NumericEdit();
            lblAmbTemperature = new Label();
            lblCellTemperature = new Label();
            gbIntercell = new GroupBox();
            numEditMaxSpecGravity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinSpecGravity = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMaxIntercellVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinIntercellVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            lblSpecificGravity = new Label();
            lblInterCellVoltage = new Label();
            gbBatteryVoltage = new GroupBox();
            numEditMaxCellVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinCellVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMaxStringVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            numEditMinStringVoltage = new NationalInstruments.UI.WindowsForms.NumericEdit();
            lblCellVoltage = new Label();
            lblStringVoltage = new Label();
            btnCancel = new Button();
            btnSave = new Button();
            toolStripSaving = new ToolStrip();
            toolStripBtnSave = new ToolStripButton();
            toolStripBtnSaveMerge = new ToolStripButton();
            pnlTabCtrl = new Panel();
            pnlButtons = new Panel();
            errorProviderLocation = new ErrorProvider(components);

            NationalInstruments.UI.WindowsForms.NumericEdit[] numericEdits =
            {
                numEditRatedCapacity, numEditCellVoltage, numEditNumberOfCells,
                numEditMaxImpedance, numEditMinImpedance, numEditHours,
                numEditMaxCapacityPercent, numEditMinCapacityPercent,
                numEditMaxCapacityAh, numEditMinCapacityAh,
                numEditTestCurrentKt, numEditTestCurrent,
                numEditMaxAmbientTemperature, numEditMinAmbientTemperature,
                numEditMaxCellTemperature, numEditMinCellTemperature,
                numEditMaxSpecGravity, numEditMinSpecGravity,
                numEditMaxIntercellVoltage, numEditMinIntercellVoltage,
                numEditMaxCellVoltage, numEditMinCellVoltage,
                numEditMaxStringVoltage, numEditMinStringVoltage
            };
            Control[] layoutContainers =
            {
                tabCtrlNewBattery, tabPageLocation, gbLocation2, gbLocation1,
                tabPageBatteryInfo, gbBatteryInfo2, gbBatteryInfo1,
                tabPageReferentValues, gbInternalResistance, gbDischargeTest,
                gbTemperature, gbIntercell, gbBatteryVoltage,
                toolStripSaving, pnlTabCtrl, pnlButtons
            };

            foreach (Control container in layoutContainers)
                container.SuspendLayout();
            foreach (NationalInstruments.UI.WindowsForms.NumericEdit edit in numericEdits)
                ((ISupportInitialize)edit).BeginInit();
            ((ISupportInitialize)errorProviderLocation).BeginInit();
            SuspendLayout();

            // tabCtrlNewBattery
            ApplyControlResources(resources, tabCtrlNewBattery, "tabCtrlNewBattery");
            tabCtrlNewBattery.Controls.Add(tabPageLocation);
            tabCtrlNewBattery.Controls.Add(tabPageBatteryInfo);
            tabCtrlNewBattery.Controls.Add(tabPageReferentValues);
            tabCtrlNewBattery.SelectedIndex = 0;

            // tabPageLocation
            ApplyControlResources(resources, tabPageLocation, "tabPageLocation");
            tabPageLocation.Controls.Add(lblLocationNotes);
            tabPageLocation.Controls.Add(rtbLocationNotes);
            tabPageLocation.Controls.Add(gbLocation2);
            tabPageLocation.Controls.Add(gbLocation1);
            tabPageLocation.UseVisualStyleBackColor = true;

            ApplyControlResources(resources, lblLocationNotes, "lblLocationNotes");
            ApplyControlResources(resources, rtbLocationNotes, "rtbLocationNotes");

            // gbLocation2
            ApplyControlResources(resources, gbLocation2, "gbLocation2");
            gbLocation2.Controls.Add(cbEmail);
            gbLocation2.Controls.Add(cbReporting);
            gbLocation2.Controls.Add(lblEmail);
            gbLocation2.Controls.Add(lblReportingTo);
            gbLocation2.TabStop = false;

            ApplyControlResources(resources, cbEmail, "cbEmail");
            cbEmail.FormattingEnabled = true;
            ApplyControlResources(resources, cbReporting, "cbReporting");
            cbReporting.DropDownStyle = ComboBoxStyle.Simple;
            cbReporting.FormattingEnabled = true;
            ApplyControlResources(resources, lblEmail, "lblEmail");
            ApplyControlResources(resources, lblReportingTo, "lblReportingTo");

            // gbLocation1
            ApplyControlResources(resources, gbLocation1, "gbLocation1");
            gbLocation1.Controls.Add(cbTown);
            gbLocation1.Controls.Add(cbUserName);
            gbLocation1.Controls.Add(cbLocation);
            gbLocation1.Controls.Add(cbLocationNo);
            gbLocation1.Controls.Add(lblTown);
            gbLocation1.Controls.Add(lblUserName);
            gbLocation1.Controls.Add(lblLocation);
            gbLocation1.Controls.Add(lblLocationNo);
            gbLocation1.TabStop = false;

            ApplyControlResources(resources, cbTown, "cbTown");
            cbTown.FormattingEnabled = true;
            ApplyControlResources(resources, cbUserName, "cbUserName");
            cbUserName.DropDownStyle = ComboBoxStyle.Simple;
            cbUserName.FormattingEnabled = true;
            ApplyControlResources(resources, cbLocation, "cbLocation");
            cbLocation.BackColor = Color.LightSalmon;
            cbLocation.FormattingEnabled = true;
            ApplyControlResources(resources, cbLocationNo, "cbLocationNo");
            cbLocationNo.BackColor = Color.LightSalmon;
            cbLocationNo.FormattingEnabled = true;
            ApplyControlResources(resources, lblTown, "lblTown");
            ApplyControlResources(resources, lblUserName, "lblUserName");
            ApplyControlResources(resources, lblLocation, "lblLocation");
            ApplyControlResources(resources, lblLocationNo, "lblLocationNo");

            // tabPageBatteryInfo
            ApplyControlResources(resources, tabPageBatteryInfo, "tabPageBatteryInfo");
            tabPageBatteryInfo.Controls.Add(lblBatteryInfoNotes);
            tabPageBatteryInfo.Controls.Add(rtbBatteryInfoNotes);
            tabPageBatteryInfo.Controls.Add(gbBatteryInfo2);
            tabPageBatteryInfo.Controls.Add(gbBatteryInfo1);
            tabPageBatteryInfo.UseVisualStyleBackColor = true;

            ApplyControlResources(resources, lblBatteryInfoNotes, "lblBatteryInfoNotes");
            ApplyControlResources(resources, rtbBatteryInfoNotes, "rtbBatteryInfoNotes");

            // gbBatteryInfo2
            ApplyControlResources(resources, gbBatteryInfo2, "gbBatteryInfo2");
            gbBatteryInfo2.Controls.Add(numEditRatedCapacity);
            gbBatteryInfo2.Controls.Add(numEditCellVoltage);
            gbBatteryInfo2.Controls.Add(dateTimePickerCommision);
            gbBatteryInfo2.Controls.Add(cbSerialNumber);
            gbBatteryInfo2.Controls.Add(cbTypeOfLoad);
            gbBatteryInfo2.Controls.Add(lblRatedCapacity);
            gbBatteryInfo2.Controls.Add(lblSerialNumber);
            gbBatteryInfo2.Controls.Add(lblBatteryCellVoltage);
            gbBatteryInfo2.Controls.Add(lblTypeOfLoad);
            gbBatteryInfo2.Controls.Add(lblCommisionDate);
            gbBatteryInfo2.TabStop = false;

            ApplyControlResources(resources, numEditRatedCapacity, "numEditRatedCapacity");
            ApplyControlResources(resources, numEditCellVoltage, "numEditCellVoltage");
            ApplyControlResources(resources, dateTimePickerCommision, "dateTimePickerCommision");
            ApplyControlResources(resources, cbSerialNumber, "cbSerialNumber");
            cbSerialNumber.DropDownStyle = ComboBoxStyle.Simple;
            cbSerialNumber.FormattingEnabled = true;
            ApplyControlResources(resources, cbTypeOfLoad, "cbTypeOfLoad");
            cbTypeOfLoad.DropDownStyle = ComboBoxStyle.Simple;
            cbTypeOfLoad.FormattingEnabled = true;
            ApplyControlResources(resources, lblRatedCapacity, "lblRatedCapacity");
            ApplyControlResources(resources, lblSerialNumber, "lblSerialNumber");
            ApplyControlResources(resources, lblBatteryCellVoltage, "lblBatteryCellVoltage");
            ApplyControlResources(resources, lblTypeOfLoad, "lblTypeOfLoad");
            ApplyControlResources(resources, lblCommisionDate, "lblCommisionDate");

            // gbBatteryInfo1
            ApplyControlResources(resources, gbBatteryInfo1, "gbBatteryInfo1");
            gbBatteryInfo1.Controls.Add(cbBatteryID);
            gbBatteryInfo1.Controls.Add(numEditNumberOfCells);
            gbBatteryInfo1.Controls.Add(dateTimePickerManufacturing);
            gbBatteryInfo1.Controls.Add(cbBatteryModel);
            gbBatteryInfo1.Controls.Add(cbManufacturer);
            gbBatteryInfo1.Controls.Add(label7);
            gbBatteryInfo1.Controls.Add(lblNumOfCells);
            gbBatteryInfo1.Controls.Add(lblManufactoryDate);
            gbBatteryInfo1.Controls.Add(lblBatteryModel);
            gbBatteryInfo1.Controls.Add(lblManufacturer);
            gbBatteryInfo1.Controls.Add(lblBatteryID);
            gbBatteryInfo1.TabStop = false;

            ApplyControlResources(resources, cbBatteryID, "cbBatteryID");
            cbBatteryID.DropDownStyle = ComboBoxStyle.Simple;
            cbBatteryID.FormattingEnabled = true;
            ApplyControlResources(resources, numEditNumberOfCells, "numEditNumberOfCells");
            numEditNumberOfCells.BackColor = Color.LightSalmon;
            numEditNumberOfCells.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            ApplyControlResources(resources, dateTimePickerManufacturing, "dateTimePickerManufacturing");
            ApplyControlResources(resources, cbBatteryModel, "cbBatteryModel");
            cbBatteryModel.BackColor = Color.LightSalmon;
            cbBatteryModel.FormattingEnabled = true;
            ApplyControlResources(resources, cbManufacturer, "cbManufacturer");
            cbManufacturer.BackColor = Color.LightSalmon;
            cbManufacturer.FormattingEnabled = true;
            ApplyControlResources(resources, label7, "label7");
            ApplyControlResources(resources, lblNumOfCells, "lblNumOfCells");
            ApplyControlResources(resources, lblManufactoryDate, "lblManufactoryDate");
            ApplyControlResources(resources, lblBatteryModel, "lblBatteryModel");
            ApplyControlResources(resources, lblManufacturer, "lblManufacturer");
            ApplyControlResources(resources, lblBatteryID, "lblBatteryID");

            // tabPageReferentValues
            ApplyControlResources(resources, tabPageReferentValues, "tabPageReferentValues");
            tabPageReferentValues.Controls.Add(lblMax);
            tabPageReferentValues.Controls.Add(lblMin);
            tabPageReferentValues.Controls.Add(gbInternalResistance);
            tabPageReferentValues.Controls.Add(gbDischargeTest);
            tabPageReferentValues.Controls.Add(gbTemperature);
            tabPageReferentValues.Controls.Add(gbIntercell);
            tabPageReferentValues.Controls.Add(gbBatteryVoltage);
            tabPageReferentValues.UseVisualStyleBackColor = true;

            ApplyControlResources(resources, lblMax, "lblMax");
            ApplyControlResources(resources, lblMin, "lblMin");

            // gbInternalResistance
            ApplyControlResources(resources, gbInternalResistance, "gbInternalResistance");
            gbInternalResistance.Controls.Add(numEditMaxImpedance);
            gbInternalResistance.Controls.Add(numEditMinImpedance);
            gbInternalResistance.Controls.Add(lblImpedance);
            gbInternalResistance.TabStop = false;

            ApplyControlResources(resources, numEditMaxImpedance, "numEditMaxImpedance");
            SetupLimitEdit(numEditMaxImpedance, true, numEditMaxImpedance_AfterChangeValue);
            ApplyControlResources(resources, numEditMinImpedance, "numEditMinImpedance");
            SetupLimitEdit(numEditMinImpedance, true, numEditMinImpedance_AfterChangeValue);
            ApplyControlResources(resources, lblImpedance, "lblImpedance");

            // gbDischargeTest
            ApplyControlResources(resources, gbDischargeTest, "gbDischargeTest");
            gbDischargeTest.Controls.Add(numEditHours);
            gbDischargeTest.Controls.Add(cbKt);
            gbDischargeTest.Controls.Add(cbSeconds);
            gbDischargeTest.Controls.Add(cbMinutes);
            gbDischargeTest.Controls.Add(numEditMaxCapacityPercent);
            gbDischargeTest.Controls.Add(numEditMinCapacityPercent);
            gbDischargeTest.Controls.Add(numEditMaxCapacityAh);
            gbDischargeTest.Controls.Add(numEditMinCapacityAh);
            gbDischargeTest.Controls.Add(numEditTestCurrentKt);
            gbDischargeTest.Controls.Add(numEditTestCurrent);
            gbDischargeTest.Controls.Add(lblCapacity);
            gbDischargeTest.Controls.Add(lblCapacityAh);
            gbDischargeTest.Controls.Add(lblTestCurrent);
            gbDischargeTest.Controls.Add(lblTestTime);
            gbDischargeTest.TabStop = false;

            ApplyControlResources(resources, numEditHours, "numEditHours");
            numEditHours.CoercionMode = NationalInstruments.UI.NumericCoercionMode.ToInterval;
            numEditHours.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            numEditHours.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.Buttons;
            SetupLimitEdit(numEditHours, true, null);

            ApplyControlResources(resources, cbKt, "cbKt");
            cbKt.UseVisualStyleBackColor = true;

            ApplyControlResources(resources, cbSeconds, "cbSeconds");
            cbSeconds.FormattingEnabled = true;
            AddResourceItems(resources, cbSeconds, "cbSeconds.Items", 60);

            ApplyControlResources(resources, cbMinutes, "cbMinutes");
            cbMinutes.FormattingEnabled = true;
            AddResourceItems(resources, cbMinutes, "cbMinutes.Items", 60);

            ApplyControlResources(resources, numEditMaxCapacityPercent, "numEditMaxCapacityPercent");
            SetupLimitEdit(numEditMaxCapacityPercent, true, numEditMaxCapacityPercent_AfterChangeValue);
            ApplyControlResources(resources, numEditMinCapacityPercent, "numEditMinCapacityPercent");
            SetupLimitEdit(numEditMinCapacityPercent, true, numEditMinCapacityPercent_AfterChangeValue);
            ApplyControlResources(resources, numEditMaxCapacityAh, "numEditMaxCapacityAh");
            SetupLimitEdit(numEditMaxCapacityAh, true, numEditMaxCapacityAh_AfterChangeValue);
            ApplyControlResources(resources, numEditMinCapacityAh, "numEditMinCapacityAh");
            SetupLimitEdit(numEditMinCapacityAh, true, numEditMinCapacityAh_AfterChangeValue);
            ApplyControlResources(resources, numEditTestCurrentKt, "numEditTestCurrentKt");
            ApplyControlResources(resources, numEditTestCurrent, "numEditTestCurrent");
            SetupLimitEdit(numEditTestCurrent, true, null);
            ApplyControlResources(resources, lblCapacity, "lblCapacity");
            ApplyControlResources(resources, lblCapacityAh, "lblCapacityAh");
            ApplyControlResources(resources, lblTestCurrent, "lblTestCurrent");
            ApplyControlResources(resources, lblTestTime, "lblTestTime");

            // gbTemperature
            ApplyControlResources(resources, gbTemperature, "gbTemperature");
            gbTemperature.Controls.Add(numEditMaxAmbientTemperature);
            gbTemperature.Controls.Add(numEditMinAmbientTemperature);
            gbTemperature.Controls.Add(numEditMaxCellTemperature);
            gbTemperature.Controls.Add(numEditMinCellTemperature);
            gbTemperature.Controls.Add(lblAmbTemperature);
            gbTemperature.Controls.Add(lblCellTemperature);
            gbTemperature.TabStop = false;

            ApplyControlResources(resources, numEditMaxAmbientTemperature, "numEditMaxAmbientTemperature");
            SetupLimitEdit(numEditMaxAmbientTemperature, false, numEditMaxAmbientTemperature_AfterChangeValue);
            ApplyControlResources(resources, numEditMinAmbientTemperature, "numEditMinAmbientTemperature");
            SetupLimitEdit(numEditMinAmbientTemperature, true, numEditMinAmbientTemperature_AfterChangeValue);
            ApplyControlResources(resources, numEditMaxCellTemperature, "numEditMaxCellTemperature");
            SetupLimitEdit(numEditMaxCellTemperature, false, numEditMaxCellTemperature_AfterChangeValue);
            ApplyControlResources(resources, numEditMinCellTemperature, "numEditMinCellTemperature");
            SetupLimitEdit(numEditMinCellTemperature, true, numEditMinCellTemperature_AfterChangeValue);
            ApplyControlResources(resources, lblAmbTemperature, "lblAmbTemperature");
            ApplyControlResources(resources, lblCellTemperature, "lblCellTemperature");

            // gbIntercell
            ApplyControlResources(resources, gbIntercell, "gbIntercell");
            gbIntercell.Controls.Add(numEditMaxSpecGravity);
            gbIntercell.Controls.Add(numEditMinSpecGravity);
            gbIntercell.Controls.Add(numEditMaxIntercellVoltage);
            gbIntercell.Controls.Add(numEditMinIntercellVoltage);
            gbIntercell.Controls.Add(lblSpecificGravity);
            gbIntercell.Controls.Add(lblInterCellVoltage);
            gbIntercell.TabStop = false;

            ApplyControlResources(resources, numEditMaxSpecGravity, "numEditMaxSpecGravity");
            SetupLimitEdit(numEditMaxSpecGravity, false, numEditMaxSpecGravity_AfterChangeValue);
            ApplyControlResources(resources, numEditMinSpecGravity, "numEditMinSpecGravity");
            SetupLimitEdit(numEditMinSpecGravity, true, numEditMinSpecGravity_AfterChangeValue);
            ApplyControlResources(resources, numEditMaxIntercellVoltage, "numEditMaxIntercellVoltage");
            SetupLimitEdit(numEditMaxIntercellVoltage, false, numEditMaxIntercellVoltage_AfterChangeValue);
            ApplyControlResources(resources, numEditMinIntercellVoltage, "numEditMinIntercellVoltage");
            SetupLimitEdit(numEditMinIntercellVoltage, true, numEditMinIntercellVoltage_AfterChangeValue);
            ApplyControlResources(resources, lblSpecificGravity, "lblSpecificGravity");
            ApplyControlResources(resources, lblInterCellVoltage, "lblInterCellVoltage");

            // gbBatteryVoltage
            ApplyControlResources(resources, gbBatteryVoltage, "gbBatteryVoltage");
            gbBatteryVoltage.Controls.Add(numEditMaxCellVoltage);
            gbBatteryVoltage.Controls.Add(numEditMinCellVoltage);
            gbBatteryVoltage.Controls.Add(numEditMaxStringVoltage);
            gbBatteryVoltage.Controls.Add(numEditMinStringVoltage);
            gbBatteryVoltage.Controls.Add(lblCellVoltage);
            gbBatteryVoltage.Controls.Add(lblStringVoltage);
            gbBatteryVoltage.TabStop = false;

            ApplyControlResources(resources, numEditMaxCellVoltage, "numEditMaxCellVoltage");
            SetupLimitEdit(numEditMaxCellVoltage, true, numEditMaxCellVoltage_AfterChangeValue);
            ApplyControlResources(resources, numEditMinCellVoltage, "numEditMinCellVoltage");
            SetupLimitEdit(numEditMinCellVoltage, true, numEditMinCellVoltage_AfterChangeValue);
            ApplyControlResources(resources, numEditMaxStringVoltage, "numEditMaxStringVoltage");
            SetupLimitEdit(numEditMaxStringVoltage, true, numEditMaxStringVoltage_AfterChangeValue);
            ApplyControlResources(resources, numEditMinStringVoltage, "numEditMinStringVoltage");
            SetupLimitEdit(numEditMinStringVoltage, true, numEditMinStringVoltage_AfterChangeValue);
            ApplyControlResources(resources, lblCellVoltage, "lblCellVoltage");
            ApplyControlResources(resources, lblStringVoltage, "lblStringVoltage");

            // buttons
            ApplyControlResources(resources, btnCancel, "btnCancel");
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            ApplyControlResources(resources, btnSave, "btnSave");
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;

            // toolStripSaving
            ApplyControlResources(resources, toolStripSaving, "toolStripSaving");
            toolStripSaving.Items.AddRange(new ToolStripItem[] { toolStripBtnSave, toolStripBtnSaveMerge });

            resources.ApplyResources(toolStripBtnSave, "toolStripBtnSave");
            toolStripBtnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripBtnSave.Image = aplikacijaResource.Save1;
            toolStripBtnSave.Name = "toolStripBtnSave";
            toolStripBtnSave.Click += toolStripBtnSave_Click;

            resources.ApplyResources(toolStripBtnSaveMerge, "toolStripBtnSaveMerge");
            toolStripBtnSaveMerge.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripBtnSaveMerge.Image = aplikacijaResource.save_merge;
            toolStripBtnSaveMerge.Name = "toolStripBtnSaveMerge";

            // pnlTabCtrl
            ApplyControlResources(resources, pnlTabCtrl, "pnlTabCtrl");
            pnlTabCtrl.Controls.Add(pnlButtons);
            pnlTabCtrl.Controls.Add(tabCtrlNewBattery);

            // pnlButtons
            ApplyControlResources(resources, pnlButtons, "pnlButtons");
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnSave);

            // errorProviderLocation
            errorProviderLocation.ContainerControl = this;
            resources.ApplyResources(errorProviderLocation, "errorProviderLocation");

            // NewBattery
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlTabCtrl);
            Controls.Add(toolStripSaving);
            Name = "NewBattery";
            FormClosed += NewBattery_FormClosed;

            foreach (NationalInstruments.UI.WindowsForms.NumericEdit edit in numericEdits)
                ((ISupportInitialize)edit).EndInit();
            foreach (Control container in layoutContainers)
            {
                container.ResumeLayout(false);
                if (container != tabCtrlNewBattery && container != pnlTabCtrl && container != pnlButtons)
                    container.PerformLayout();
            }
            ((ISupportInitialize)errorProviderLocation).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
