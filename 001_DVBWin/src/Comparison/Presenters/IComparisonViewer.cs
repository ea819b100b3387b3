namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    /// <summary>
    /// View of the comparison of two results, driven by ComparisonPresenter.
    /// </summary>
    public interface IComparisonViewer
    {
    }
}
