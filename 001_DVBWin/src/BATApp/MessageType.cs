/*
 * Message kinds for cell result loading outcomes and a newly loaded scan.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum MessageType
    {
        no_cell_results,
        failed_to_open,
        no_new_cell_results, 
        new_scan_loaded
    }
}
