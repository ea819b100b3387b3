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
            // Must run before GlavniForm is constructed, so every form loads its localized
            // resources in the chosen language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Language);
            log4net.Config.XmlConfigurator.Configure();
            Komunikacija.Komunikacija.Tip = TipKomunikacije.USB;

            Application.EnableVisualStyles();
            // Must come before any window is created; otherwise Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // As .NET does by default (without a handler Mono leaves the run loop): the exception dialog, whose Quit ends the program.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                    Environment.Exit(0);
            };
            Application.Run(new GlavniForm());
        }
    }
}
