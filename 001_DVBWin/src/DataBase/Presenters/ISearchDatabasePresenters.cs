/*
 * Search contract that returns SearchDatabase filter delegates and the ModelDischargeTest results
 * it reads.
 */
using System.Collections.Generic;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{   
    public interface ISearchDatabasePresenter
    {
        List<SearchDatabase> GetFilters();
        List<ModelDischargeTest> ReadResults();
    }
}
