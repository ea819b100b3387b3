/*
 * Selection targets: discharge samples, cells, scans, UI mode or IBAR.
 */
namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
    public enum SelectType
    {
        discharge_samples,
        cells,
        scans,
        UIMode,
        IBAR
    }
}
