/*
 * Three sort choices numbered from 1, so the default value 0 names none.
 */
namespace ZALRINIA.BLL
{
    public enum Sortiranje
    {
        Rastuci = 1,
        Opadajuci,
        Nikakav
    }
}
