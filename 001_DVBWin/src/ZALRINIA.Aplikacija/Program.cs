using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using log4net;
using ZALRINIA.Komunikacija;

namespace ZALRINIA.Aplikacija
{
    static class Program
    {
        /// <summary>
        /// Ulazna tacka aplikacije: jezik iz podesavanja, log4net, USB komunikacija, glavna forma.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            log4net.Config.XmlConfigurator.Configure();
            Komunikacija.Komunikacija.Tip = TipKomunikacije.USB;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new GlavniForm());
        }
    }
}
