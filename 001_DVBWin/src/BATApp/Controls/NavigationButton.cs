/*
 * Navigation button ids in the order first, back, next, last, valued 0 to 3.
 */
namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    public enum navigationButton
    {
        first = 0,
        back = 1,
        next = 2,
        last = 3
    }
}
