using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

namespace ZALRINIA.Aplikacija.BATApp.MiniForms
{
    /// <summary>
    /// Izbor stavki za izvjestaj (skenovi, celije, uzorci praznjenja, uzorci UI moda): oznacene stavke
    /// se prikazuju, a izbor se vraca u CRViewer koji osvjezava izvjestaj.
    /// </summary>
    public partial class SelectingTestResultsAdv : Form
    {
        private List<string> items;

        private List<bool> showing;

        private CRViewer viewer;

        private SelectType type;

        private IContainer components;

        private CheckedListBox clbItems;

        private Button btnOK;

        private Button btnCancel;

        public SelectingTestResultsAdv(List<string> items, List<bool> showing, CRViewer viewer, SelectType type)
        {
            InitializeComponent();
            this.items = items;
            this.showing = showing;
            this.viewer = viewer;
            this.type = type;
            for (int i = 0; i < items.Count; i++)
            {
                clbItems.Items.Add(items[i], showing[i]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < showing.Count; i++)
            {
                showing[i] = clbItems.GetItemChecked(i);
            }
            switch (type)
            {
                case SelectType.discharge_samples:
                    viewer.setSamples2Show(items, showing, refresh: true);
                    break;
                case SelectType.UIMode:
                    viewer.setSamplesUI2Show(items, showing, refresh: true);
                    break;
                case SelectType.scans:
                    viewer.setTests2Show(items, showing, refresh: true);
                    break;
                case SelectType.cells:
                case SelectType.IBAR:
                    viewer.setCells2Show(items, showing, refresh: true);
                    break;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            clbItems = new System.Windows.Forms.CheckedListBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            clbItems.CheckOnClick = true;
            clbItems.Location = new System.Drawing.Point(12, 12);
            clbItems.Name = "clbItems";
            clbItems.Size = new System.Drawing.Size(260, 274);
            clbItems.TabIndex = 0;
            btnOK.Location = new System.Drawing.Point(116, 296);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            btnCancel.Location = new System.Drawing.Point(197, 296);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 331);
            Controls.Add(clbItems);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectingTestResultsAdv";
            ShowInTaskbar = false;
            Text = "Select";
            ResumeLayout(false);
        }
    }
}
