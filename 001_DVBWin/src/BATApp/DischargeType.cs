/*
 * Discharge types valued 0 to 6: none, three constant kinds, then three matching profile kinds.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum DischageType
    {
        none = 0,
        constant_c = 1,
        constant_p = 2,
        constant_r = 3,
        profile_c = 4,
        profile_p = 5,
        profile_r = 6
    }
}
