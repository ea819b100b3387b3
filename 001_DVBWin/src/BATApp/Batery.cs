/*
 * Edits one battery record in a dialog: SetBatterySettings fills the boxes and keeps the location
 * ID, and GetBaterySettings rebuilds a BatteryData from the boxes together with that same ID. OK
 * asks the attached presenter to create the battery and closes with DialogResult.OK, while Cancel
 * only closes. The presenter has to be set through Presenter before OK is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLayer.BVR;
using ZALRINIA.Aplikacija.BATApp.Interfaces;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// Pogled za bateriju iz baze na BVR uredjaju (nova ili izmena): proizvodjac, model, tip i broj celija.
    /// Na OK presenter upisuje bateriju u uredjaj.
    /// </summary>
    public class Batery : Form, IBatteryView
    {
        private IBatteryPresenter _presenter;
        /// <summary>
        /// Comes only from SetBatterySettings, so a dialog filled without that call returns
        /// LocationID 0.
        /// </summary>
        private int _locationID;

        private Label lblManufacturer;
        private Label lblModel;
        private Label lblType;
        private Label lblCells;
        private TextBox txtManufacturer;
        private TextBox txtModel;
        private TextBox txtType;
        private NumericUpDown numCells;
        private Button btnOk;
        private Button btnCancel;

        public Batery()
        {
            InitializeComponent();
        }

        public IBatteryPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public BatteryData GetBaterySettings()
        {
            return new BatteryData
            {
                LocationID = _locationID,
                Manufacturer = txtManufacturer.Text,
                Model = txtModel.Text,
                BateryType = txtType.Text,
                NumberOfCells = (int)numCells.Value
            };
        }

        public void SetBatterySettings(BatteryData settings)
        {
            _locationID = settings.LocationID;
            txtManufacturer.Text = settings.Manufacturer;
            txtModel.Text = settings.Model;
            txtType.Text = settings.BateryType;
            // NumericUpDown throws when Value lies outside Minimum..Maximum, so the count is
            // clamped first: 0 becomes 1 and 1200 becomes 999.
            numCells.Value = Math.Max(numCells.Minimum, Math.Min(numCells.Maximum, settings.NumberOfCells));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no presenter set this throws before the dialog closes.
            _presenter.CreateNewBattery();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lays out four rows 30 px apart, with each label 3 px lower than its input so that the
        /// texts line up.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblManufacturer = new Label();
            this.lblModel = new Label();
            this.lblType = new Label();
            this.lblCells = new Label();
            this.txtManufacturer = new TextBox();
            this.txtModel = new TextBox();
            this.txtType = new TextBox();
            this.numCells = new NumericUpDown();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCells)).BeginInit();
            this.SuspendLayout();

            Label[] labels = { lblManufacturer, lblModel, lblType, lblCells };
            string[] texts = { "Manufacturer:", "Model:", "Type:", "Number of cells:" };
            Control[] inputs = { txtManufacturer, txtModel, txtType, numCells };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = texts[i];
                labels[i].Location = new Point(12, 15 + i * 30);
                labels[i].Size = new Size(110, 20);
                inputs[i].Location = new Point(130, 12 + i * 30);
                inputs[i].Size = new Size(180, 20);
                this.Controls.Add(labels[i]);
                this.Controls.Add(inputs[i]);
            }
            this.txtManufacturer.Name = "txtManufacturer";
            this.txtModel.Name = "txtModel";
            this.txtType.Name = "txtType";
            this.numCells.Name = "numCells";
            this.numCells.Minimum = 1;
            this.numCells.Maximum = 999;
            this.numCells.Value = 1;

            this.btnOk.Text = "OK";
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new Point(130, 135);
            this.btnOk.Size = new Size(85, 26);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new Point(225, 135);
            this.btnCancel.Size = new Size(85, 26);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 172);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Batery";
            this.Text = "Battery";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numCells)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
