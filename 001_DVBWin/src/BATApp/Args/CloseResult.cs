/*
 * Close outcomes: yes or no for a path, and yes or no for autosave.
 */
namespace ZALRINIA.Aplikacija.BATApp.Args
{
    public enum CloseResult
    {                                     
        yes_path,                                                      
        no_path,
        autosave_yes,
        autosave_no,
    }

}
