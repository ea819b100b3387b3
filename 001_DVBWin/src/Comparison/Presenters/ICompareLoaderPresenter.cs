/*
 * Loader contracts: the presenter adds results from a path, removes them by index and lists them,
 * while the view updates its list by file name and date, removes items by index, and shows
 * incompatibility or comparison failure messages.
 */
using System;
using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    public interface ICompareLoaderPresenter
    {
        void AddNewResults(string path);
        void RemoveResult(int index);
        List<CompareModel> GetResults();
    }
    public interface ICompareLoaderView
    {
        void UpdateResultsList(string filename, string dateTime);
        void RemoveResultItem(int index);
        void ShowResultsUncompatibilityMessage();
        void ShowFailedToCompareMessage();
    }
}
