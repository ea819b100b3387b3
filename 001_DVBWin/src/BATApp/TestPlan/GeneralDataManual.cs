using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
    /// <summary>
    /// Rucni unos podataka izvjestaja: za svaku kolonu tabele (GeneralData ili HeaderInfo) naziv polja iz tabele
    /// naziva (GeneralDataField, HeaderInfoField) i vrijednost koja se mijenja; izmjene se vracaju u CRViewer.
    /// </summary>
    public partial class GeneralDataManual : Form
    {
        private CRViewer viewer;

        private DataTable values;

        private List<TextBox> textBoxes = new List<TextBox>();

        private IContainer components;

        private TableLayoutPanel tableFields;

        private Button btnOK;

        private Button btnCancel;

        public GeneralDataManual(CRViewer viewer, DataTable fields, DataTable values)
        {
            InitializeComponent();
            this.viewer = viewer;
            this.values = values;
            tableFields.RowCount = values.Columns.Count;
            for (int i = 0; i < values.Columns.Count; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                // Cell i of the first row of fields labels column i of values, so fields needs at
                // least as many columns. With no rows, the column name is shown.
                label.Text = (fields.Rows.Count > 0) ? fields.Rows[0][i].ToString() : values.Columns[i].ColumnName;
                TextBox textBox = new TextBox();
                textBox.Name = values.Columns[i].ColumnName;
                textBox.Dock = DockStyle.Fill;
                // Only the first row is edited; an empty table starts with blank boxes.
                textBox.Text = (values.Rows.Count > 0) ? values.Rows[0][i].ToString() : "";
                tableFields.Controls.Add(label, 0, i);
                tableFields.Controls.Add(textBox, 1, i);
                textBoxes.Add(textBox);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Edits go to a copy, so values stays unchanged until the viewer takes the new table.
            // Cancel never touches it.
            DataTable dt = values.Copy();
            if (dt.Rows.Count == 0)
            {
                // An empty table gets one row so the loop below has a row 0 to write.
                dt.Rows.Add(dt.NewRow());
            }
            for (int i = 0; i < textBoxes.Count; i++)
            {
                // Boxes were added in column order, so box i writes column i. A non-string column
                // has to accept the text.
                dt.Rows[0][i] = textBoxes[i].Text;
            }
            // Only the table name picks the target. Any name other than "HeaderInfo" goes to
            // general data.
            if (values.TableName == "HeaderInfo")
            {
                viewer.setHeaderData(dt);
            }
            else
            {
                viewer.setGeneralData(dt);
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
            tableFields = new System.Windows.Forms.TableLayoutPanel();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            tableFields.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableFields.AutoScroll = true;
            tableFields.ColumnCount = 2;
            tableFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tableFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableFields.Location = new System.Drawing.Point(12, 12);
            tableFields.Name = "tableFields";
            tableFields.Size = new System.Drawing.Size(460, 500);
            tableFields.TabIndex = 0;
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(316, 522);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(397, 522);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 557);
            Controls.Add(tableFields);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "GeneralDataManual";
            ShowInTaskbar = false;
            Text = "Report data";
            ResumeLayout(false);
        }
    }
}
