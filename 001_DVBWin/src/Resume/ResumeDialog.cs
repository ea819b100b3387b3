/*
 * Shows the four tables of a saved interrupted test, each on its own read-only tab, and asks
 * whether to continue. Tabs follow the tuple order Item1 to Item4. The Yes and No buttons close
 * the dialog with their DialogResult; Enter gives Yes and Escape gives No.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.Resume
{
    /// <summary>
    /// Prikaz prekinutog testa iz privremenog fajla (TempFile._getTestInfo: parametri, granice, profil, poslednji uzorak)
    /// sa pitanjem da li da se test nastavi (Yes) ili odbaci (No).
    /// </summary>
    public class ResumeDialog : Form
    {
        private Label lblQuestion;
        private TabControl tabs;
        private Button btnYes;
        private Button btnNo;

        public ResumeDialog(Tuple<DataTable, DataTable, DataTable, DataTable> testInfo)
        {
            InitializeComponent();
            AddTable("Test parameters", testInfo.Item1);
            AddTable("Limits", testInfo.Item2);
            AddTable("Profile", testInfo.Item3);
            AddTable("Last sample", testInfo.Item4);
        }

        private void AddTable(string title, DataTable table)
        {
            TabPage page = new TabPage(title);
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // The grid is bound straight to the table. Because editing and the new-row line are
            // turned off, the user can only view it.
            grid.DataSource = table;
            page.Controls.Add(grid);
            tabs.TabPages.Add(page);
        }

        private void InitializeComponent()
        {
            this.lblQuestion = new Label();
            this.tabs = new TabControl();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.SuspendLayout();

            this.lblQuestion.Location = new Point(12, 10);
            this.lblQuestion.Size = new Size(560, 20);
            this.lblQuestion.Text = "An interrupted test was found. Continue this test?";
            this.tabs.Location = new Point(12, 36);
            this.tabs.Size = new Size(560, 300);
            this.tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnYes.Text = "Yes";
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(386, 346);
            this.btnYes.Size = new Size(90, 26);
            this.btnYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNo.Text = "No";
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(482, 346);
            this.btnNo.Size = new Size(90, 26);
            this.btnNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(584, 382);
            this.Name = "ResumeDialog";
            this.Text = "DV-B Win";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
