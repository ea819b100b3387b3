/*
 * Four BLU test modes, three single variants and parallel, valued 0 to 3.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum BLUTestMode
    {
        single,
        single_load,
        single_battery,
        parallel
    }
}
