using System.Reflection;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.BATApp
{
    //neka od proširenih metoda za kontole,dodane od strane korisnika
    public static class ControlExtendedMethods
    {
        /* 
           * svojstvo DoubleBuffered je korisno za ublažavanje treperenja koje se može javiti prilikom iscrtavanja
           * na ekran.
           */
        public static void DoubleBuffered(this Control control, bool setting)
        {
            // DoubleBuffered is protected on Control, so from outside it can only be set through
            // reflection, looking it up with the NonPublic and Instance flags.
            control.GetType().GetProperty("DoubleBuffered",
              BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, setting, null);
            
        } //kraj metode DoubleBuffered
    }//kraj klase
}
