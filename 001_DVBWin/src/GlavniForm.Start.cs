using System.Windows.Forms;

namespace ZALRINIA.Aplikacija
{
    public partial class GlavniForm
    {
        /// <summary>
        /// Prikaz pocetnog dijaloga u glavnoj formi (na startu i iz menija New / Start).
        /// </summary>
        partial void PrikaziGlavniDijalog()
        {
            // Only one glavniDijalog is open at a time. A second request brings the open one to
            // the front instead of creating another.
            Form otvoren = glavniDijalog.IsFormAlreadyOpen(typeof(glavniDijalog));
            if (otvoren != null)
            {
                otvoren.Activate();
                return;
            }
            glavniDijalog dijalog = new glavniDijalog(this);
            dijalog.MdiParent = this;
            dijalog.Show();
        }
    }
}
