using System;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija
{
    /// <summary>
    /// Glavna (MDI) forma aplikacije: u njoj se otvaraju pocetni dijalog, forme za testiranje i pregled rezultata.
    /// </summary>
    public partial class GlavniForm : Form
    {
        /// <summary>
        /// Postavlja se pre restarta aplikacije (promena podesavanja).
        /// </summary>
        public bool _restart = false;

        public GlavniForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prikaz pocetnog dijaloga (glavniDijalog); dolazi sa dijalogom, u GlavniForm.Start.cs.
        /// </summary>
        partial void PrikaziGlavniDijalog();

        /// <summary>
        /// Onemogucava pokretanje novog zadatka dok je otvoren test ili pregled rezultata.
        /// </summary>
        public void OnemoguciMeniItems()
        {
            // Only New is disabled; the Window menu and Exit stay available.
            noviToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Ponovo omogucava pokretanje novog zadatka.
        /// </summary>
        public void OmoguciMeniItems()
        {
            noviToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Omogucava/onemogucava nove zadatke (npr. dok traje detekcija uredjaja).
        /// </summary>
        public void enableNewTasks(bool _enable)
        {
            // This is the same switch as OnemoguciMeniItems and OmoguciMeniItems. The last caller
            // wins, and nothing counts how many callers disabled it.
            noviToolStripMenuItem.Enabled = _enable;
        }

        /// <summary>
        /// Shown fires once, after the main form is visible, so the start dialog opens as an MDI
        /// child on top of it.
        /// </summary>
        private void GlavniForm_Shown(object sender, EventArgs e)
        {
            PrikaziGlavniDijalog();
        }

        private void noviToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrikaziGlavniDijalog();
        }

        private void izlazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close runs the normal closing sequence, so open MDI children get their FormClosing
            // before the main form closes.
            Close();
        }

        private void kaskadnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void horizontalnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void vertikalnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void ikoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }
    }
}
