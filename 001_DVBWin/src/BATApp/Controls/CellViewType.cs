namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// Numbers are explicit, so reordering the members does not change their stored values.
    /// </summary>
    public enum CellViewType
    {
        table = 0,
        graph = 1,
        line =2
    }
}
