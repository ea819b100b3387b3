using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
    /// <summary>
    /// Komentar izvjestaja: tekst koji se upisuje u izvjestaj (HeaderInfo.Comments) preko CRViewer-a.
    /// </summary>
    public partial class ReportComment : Form
    {
        private CRViewer viewer;

        private IContainer components;

        private TextBox tbComment;

        private Button btnOK;

        private Button btnCancel;

        public ReportComment(CRViewer viewer, string comment)
        {
            InitializeComponent();
            this.viewer = viewer;
            // A null comment leaves the box empty.
            tbComment.Text = comment;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The viewer gets the text only on OK. Cancel discards the edits.
            viewer.SetReportComments(tbComment.Text);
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
            tbComment = new System.Windows.Forms.TextBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            tbComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbComment.Location = new System.Drawing.Point(12, 12);
            tbComment.Multiline = true;
            tbComment.Name = "tbComment";
            tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tbComment.Size = new System.Drawing.Size(400, 200);
            tbComment.TabIndex = 0;
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(256, 222);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(337, 222);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            CancelButton = btnCancel;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 257);
            Controls.Add(tbComment);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "ReportComment";
            ShowInTaskbar = false;
            Text = "Report comment";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
