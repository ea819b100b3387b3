/*
 * Timer states, with manual_stop kept separate from an ordinary stop.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum TimerState
    {
        start, 
        stop,
        manual_stop,
        initialize
    }
}
