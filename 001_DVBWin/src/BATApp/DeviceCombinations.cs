/*
 * Device combinations built from blu, bvr, bvs and ibar, with none at 0.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum DeviceCombinations
    {
        none,
        blu,
        bvr,
        bvs,
        blu_bvr,
        blu_bvs,
        bvs_bvs,
        blu_bvs_bvs,
        ibar
    }
}
