/*
 * Connection kinds NONE, USB and RS232, held as plain named values.
 */
namespace ZALRINIA.Komunikacija
{
    public enum TipKomunikacije
    {
        NONE, USB, RS232
    }
}
