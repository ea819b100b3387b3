/*
 * Saves a new or edited battery; SetEditBatteryIDs takes the three ids for the battery, its
 * location and its referent values.
 */
using CommonLayer.Database;
using System.Windows.Forms;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface INewBatteryPresenter
    {                                              
        void Save();
        void SetEditBatteryIDs(int editBatteryPK, int locationPK, int referentValuesPK);
    }
}
