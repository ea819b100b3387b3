/*
 * Holds the process-wide static flag spasiRezAutomatski, which starts false; the static
 * constructor does nothing.
 */
using ZALRINIA.Komunikacija;
using log4net;

namespace ZALRINIA.BLL
{
    public static class Global
    {
        public static bool spasiRezAutomatski;

        static Global()
        {
        }
    }
}
