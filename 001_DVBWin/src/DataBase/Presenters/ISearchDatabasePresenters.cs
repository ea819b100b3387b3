using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{   
    public interface ISearchDatabasePresenter
    {
        List<SearchDatabase> GetFilters();
    }
}
