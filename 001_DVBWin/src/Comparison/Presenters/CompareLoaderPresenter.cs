using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    /// <summary>
    /// Loads the results (.dvvb) chosen for comparison into CompareModels and keeps their list.
    /// </summary>
    public class CompareLoaderPresenter : ICompareLoaderPresenter
    {
        #region Constructor & Fields

        private ICompareLoaderView _view;

        private List<CompareModel> _results = new List<CompareModel>();

        public CompareLoaderPresenter(ICompareLoaderView view)
        {
            _view = view;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the result saved at path. A file that is not a result is refused,
        /// and so is a result that was not measured the way the results already loaded were.
        /// </summary>
        public void AddNewResults(string path)
        {
            CompareModel result;

            try
            {
                using (Stream stream = File.OpenRead(path))
                {
                    ModelDischargeTest testData = (ModelDischargeTest)new BinaryFormatter() { Binder = new ResultFileBinder() }.Deserialize(stream);
                    result = new CompareModel(testData, Path.GetFileNameWithoutExtension(path));
                }
            }
            catch (Exception)
            {
                _view.ShowFailedToCompareMessage();
                return;
            }

            if (_results.Count > 0 && !AreCompatible(_results[0], result))
            {
                _view.ShowResultsUncompatibilityMessage();
                return;
            }

            _results.Add(result);
            _view.UpdateResultsList(result._name, result._dateTime);
        }

        public void RemoveResult(int index)
        {
            _results.RemoveAt(index);
            _view.RemoveResultItem(index);
        }

        public List<CompareModel> GetResults()
        {
            return _results;
        }

        private static bool AreCompatible(CompareModel first, CompareModel other)
        {
            return first._capacityMeasured == other._capacityMeasured &&
                   (first._voltageMeasured || first._ibarVoltageMeasured) == (other._voltageMeasured || other._ibarVoltageMeasured);
        }

        #endregion
    }
}
