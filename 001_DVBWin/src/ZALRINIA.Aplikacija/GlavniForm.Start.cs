namespace ZALRINIA.Aplikacija
{
    public partial class GlavniForm
    {
        /// <summary>
        /// Prikaz pocetnog dijaloga u glavnoj formi (na startu i iz menija New / Start).
        /// </summary>
        partial void PrikaziGlavniDijalog()
        {
            glavniDijalog dijalog = new glavniDijalog(this);
            dijalog.MdiParent = this;
            dijalog.Show();
        }
    }
}
