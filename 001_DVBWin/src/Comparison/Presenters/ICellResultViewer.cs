namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    /// <summary>
    /// View of one cell of two compared results, driven by CellResultPresenter.
    /// </summary>
    public interface ICellResultViewer
    {
    }
}
