/*
 * Start states for a BLU test; none is an alias of test_new, so both equal 0.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum BLUStatusStart
    {
        test_new,
        test_resume,
        test_pause, 
        test_discharge,
        test_continue,
        none = test_new
    }
}
