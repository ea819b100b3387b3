/*
 * A settings dialog of fourteen check boxes that mirrors the shared flag array
 * Filters.filtersChecked at indices 0 to 13. The two-argument constructor copies the stored flags
 * into the boxes. OK writes the boxes back into the array, closes the form and then asks the
 * presenter to update its filters. Cancel closes without touching the array, so changes made in
 * the dialog are discarded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.DataBase.Presenters;

namespace ZALRINIA.Aplikacija.DataBase
{
    public class CustomFilters : Form
    {
        /// <summary>
        /// Set only by the two-argument constructor; OK calls it after the flags have been saved.
        /// </summary>
        private readonly IDatabaseExplorerPresenter _presenter;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbBatteryID;
        private System.Windows.Forms.CheckBox cbManufacturer;
        private System.Windows.Forms.CheckBox cbModel;
        private System.Windows.Forms.CheckBox cbCellVoltage;
        private System.Windows.Forms.CheckBox cbRatedCapacity;
        private System.Windows.Forms.CheckBox cbTestType;
        private System.Windows.Forms.CheckBox cbCreationDate;
        private System.Windows.Forms.CheckBox cbLocationNo;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbNumOfCells;
        private System.Windows.Forms.CheckBox cbTypeOfLoad;
        private System.Windows.Forms.CheckBox cbManufacturingDate;
        private System.Windows.Forms.CheckBox cbCommisionDate;
        private System.Windows.Forms.CheckBox cbSerialNumber;
        private System.Windows.Forms.CheckBox cbNotes;

        /// <summary>
        /// This constructor does not call ReadFilters, so the boxes keep their designer state
        /// rather than the stored flags.
        /// </summary>
        public CustomFilters()
        {
            InitializeComponent();
        }
        public CustomFilters(int selectedTab, IDatabaseExplorerPresenter presenter)
        {
            InitializeComponent();
            _presenter = presenter;
            // Must run after InitializeComponent, because the check boxes only exist once it has
            // built them.
            ReadFilters();
            // On tab 0 the test type, location and creation date boxes are disabled but still
            // loaded. A disabled box keeps its Checked value, so SaveFilters writes those three
            // flags back unchanged.
            if (selectedTab == 0)
            {
                cbTestType.Enabled = false;
                cbLocationNo.Enabled = false;
                cbCreationDate.Enabled = false;
            }

        }
        /// <summary>
        /// The index for each box is fixed and must match ReadFilters exactly. The order differs
        /// from the field declarations, for example manufacturing date is 3 and cell voltage is 7.
        /// The array needs at least 14 entries.
        /// </summary>
        public void SaveFilters()
        {
            Filters.filtersChecked[0] = cbBatteryID.Checked;
            Filters.filtersChecked[1] = cbManufacturer.Checked;
            Filters.filtersChecked[2] = cbModel.Checked;
            Filters.filtersChecked[3] = cbManufacturingDate.Checked;                            
            Filters.filtersChecked[4] = cbNumOfCells.Checked;   
            Filters.filtersChecked[5] = cbCommisionDate.Checked; 
            Filters.filtersChecked[6] = cbTypeOfLoad.Checked;
            Filters.filtersChecked[7] = cbCellVoltage.Checked;
            Filters.filtersChecked[8] = cbSerialNumber.Checked;
            Filters.filtersChecked[9] = cbRatedCapacity.Checked;
            Filters.filtersChecked[10] = cbNotes.Checked;
            Filters.filtersChecked[11] = cbCreationDate.Checked;
            Filters.filtersChecked[12] = cbTestType.Checked;
            Filters.filtersChecked[13] = cbLocationNo.Checked;
        }
        /// <summary>
        /// This is the exact inverse of SaveFilters and uses the same index for each box.
        /// </summary>
        public void ReadFilters()
        {
            cbBatteryID.Checked = Filters.filtersChecked[0];
            cbManufacturer.Checked = Filters.filtersChecked[1];
            cbModel.Checked = Filters.filtersChecked[2];
            cbManufacturingDate.Checked = Filters.filtersChecked[3];
            cbNumOfCells.Checked = Filters.filtersChecked[4];
            cbCommisionDate.Checked = Filters.filtersChecked[5];
            cbTypeOfLoad.Checked = Filters.filtersChecked[6];
            cbCellVoltage.Checked = Filters.filtersChecked[7];
            cbSerialNumber.Checked = Filters.filtersChecked[8];
            cbRatedCapacity.Checked = Filters.filtersChecked[9];
            cbNotes.Checked = Filters.filtersChecked[10];
            cbCreationDate.Checked = Filters.filtersChecked[11];
            cbTestType.Checked = Filters.filtersChecked[12];
            cbLocationNo.Checked = Filters.filtersChecked[13];
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saving comes first, so the presenter reads the new flags when UpdateFilters runs after
        /// the form closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveFilters();
            this.Close();
            _presenter.UpdateFilters();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, position and size of every control come from the form's resources; only names,
        /// click handlers and control order are set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFilters));
            this.cbBatteryID = new System.Windows.Forms.CheckBox();
            this.cbManufacturer = new System.Windows.Forms.CheckBox();
            this.cbModel = new System.Windows.Forms.CheckBox();
            this.cbCellVoltage = new System.Windows.Forms.CheckBox();
            this.cbRatedCapacity = new System.Windows.Forms.CheckBox();
            this.cbTestType = new System.Windows.Forms.CheckBox();
            this.cbCreationDate = new System.Windows.Forms.CheckBox();
            this.cbLocationNo = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbNumOfCells = new System.Windows.Forms.CheckBox();
            this.cbTypeOfLoad = new System.Windows.Forms.CheckBox();
            this.cbManufacturingDate = new System.Windows.Forms.CheckBox();
            this.cbCommisionDate = new System.Windows.Forms.CheckBox();
            this.cbSerialNumber = new System.Windows.Forms.CheckBox();
            this.cbNotes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbBatteryID
            // 
            resources.ApplyResources(this.cbBatteryID, "cbBatteryID");
            this.cbBatteryID.Name = "cbBatteryID";
            this.cbBatteryID.UseVisualStyleBackColor = true;
            // 
            // cbManufacturer
            // 
            resources.ApplyResources(this.cbManufacturer, "cbManufacturer");
            this.cbManufacturer.Name = "cbManufacturer";
            this.cbManufacturer.UseVisualStyleBackColor = true;
            // 
            // cbModel
            // 
            resources.ApplyResources(this.cbModel, "cbModel");
            this.cbModel.Name = "cbModel";
            this.cbModel.UseVisualStyleBackColor = true;
            // 
            // cbCellVoltage
            // 
            resources.ApplyResources(this.cbCellVoltage, "cbCellVoltage");
            this.cbCellVoltage.Name = "cbCellVoltage";
            this.cbCellVoltage.UseVisualStyleBackColor = true;
            // 
            // cbRatedCapacity
            // 
            resources.ApplyResources(this.cbRatedCapacity, "cbRatedCapacity");
            this.cbRatedCapacity.Name = "cbRatedCapacity";
            this.cbRatedCapacity.UseVisualStyleBackColor = true;
            // 
            // cbTestType
            // 
            resources.ApplyResources(this.cbTestType, "cbTestType");
            this.cbTestType.Name = "cbTestType";
            this.cbTestType.UseVisualStyleBackColor = true;
            // 
            // cbCreationDate
            // 
            resources.ApplyResources(this.cbCreationDate, "cbCreationDate");
            this.cbCreationDate.Name = "cbCreationDate";
            this.cbCreationDate.UseVisualStyleBackColor = true;
            // 
            // cbLocationNo
            // 
            resources.ApplyResources(this.cbLocationNo, "cbLocationNo");
            this.cbLocationNo.Name = "cbLocationNo";
            this.cbLocationNo.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbNumOfCells
            // 
            resources.ApplyResources(this.cbNumOfCells, "cbNumOfCells");
            this.cbNumOfCells.Name = "cbNumOfCells";
            this.cbNumOfCells.UseVisualStyleBackColor = true;
            // 
            // cbTypeOfLoad
            // 
            resources.ApplyResources(this.cbTypeOfLoad, "cbTypeOfLoad");
            this.cbTypeOfLoad.Name = "cbTypeOfLoad";
            this.cbTypeOfLoad.UseVisualStyleBackColor = true;
            // 
            // cbManufacturingDate
            // 
            resources.ApplyResources(this.cbManufacturingDate, "cbManufacturingDate");
            this.cbManufacturingDate.Name = "cbManufacturingDate";
            this.cbManufacturingDate.UseVisualStyleBackColor = true;
            // 
            // cbCommisionDate
            // 
            resources.ApplyResources(this.cbCommisionDate, "cbCommisionDate");
            this.cbCommisionDate.Name = "cbCommisionDate";
            this.cbCommisionDate.UseVisualStyleBackColor = true;
            // 
            // cbSerialNumber
            // 
            resources.ApplyResources(this.cbSerialNumber, "cbSerialNumber");
            this.cbSerialNumber.Name = "cbSerialNumber";
            this.cbSerialNumber.UseVisualStyleBackColor = true;
            // 
            // cbNotes
            // 
            resources.ApplyResources(this.cbNotes, "cbNotes");
            this.cbNotes.Name = "cbNotes";
            this.cbNotes.UseVisualStyleBackColor = true;
            // 
            // CustomFilters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbNotes);
            this.Controls.Add(this.cbSerialNumber);
            this.Controls.Add(this.cbCreationDate);
            this.Controls.Add(this.cbLocationNo);
            this.Controls.Add(this.cbTestType);
            this.Controls.Add(this.cbRatedCapacity);
            this.Controls.Add(this.cbTypeOfLoad);
            this.Controls.Add(this.cbCommisionDate);
            this.Controls.Add(this.cbManufacturingDate);
            this.Controls.Add(this.cbNumOfCells);
            this.Controls.Add(this.cbCellVoltage);
            this.Controls.Add(this.cbModel);
            this.Controls.Add(this.cbManufacturer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbBatteryID);
            this.Controls.Add(this.btnOk);
            this.Name = "CustomFilters";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
