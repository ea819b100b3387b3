/*
 * Test, form and object kinds; TipObjektaEnum starts at 1, so Ostalo is 4.
 */
namespace ZALRINIA.BLL.Testiranje
{
    public enum IbarTestType
    {
        RU = 0,
        U,
        Voltage,
        Resistance,
        UG,
    }

    public enum TipForme
    {
        BLU = 0,
        BVR,
        BVS
    }

    public enum TipObjektaEnum
    {
        Transformator = 1,
        Prekidac,
        Motor,
        Ostalo
    }
}
