/*
 * View side of the explorer: it takes a BatteryInfo list and a DataTable as grid sources, sets
 * column visibility for both grids and adds new filters.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface IDatabaseExplorerView
    {
        void SetDgvDatabaseColumnVisibility();
        void SetDgvDatabaseDataSource(List<global::CommonLayer.Database.BatteryInfo> batteries);
        void SetDgvResultsDataSource(System.Data.DataTable data);
        void AddNewFilters();
        void SetDgvResultsColumnVisibility();
    }
}
