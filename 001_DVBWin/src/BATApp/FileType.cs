/*
 * Kinds of opened file; none is declared last, so its value is 3.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum FileType
    {
        blu_downloaded_file,
        new_file,
        old_file,
        none
    }
}
