/*
 * Hardware kinds for detection; device types other than FT_2232 and FT_232R map to UNKNOWN.
 */
namespace ZALRINIA.Komunikacija
{
    public enum HardverKomunikacije
    {
        UNKNOWN, FT_232R, FT_2232, RS232
    }
}
