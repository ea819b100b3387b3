/*
 * Timer types grouped by the device prefixes bvr, blu, bvs and ibar, plus one auto_save timer.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum TimerType
    {
        bvr_test,
        bvr_noTest,
        bvr_cpTest,

        blu_noTest,
        blu_test,
        blu_resume, //for resume
        blu_cooling,

        bvs_test, 

        auto_save,

        ibar_test,

        ibar_noTest
    }
}
