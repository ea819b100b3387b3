/*
 * New test contract: builds a DataTable of set parameters for a BatteryModel along with the
 * indices of its header rows, saves a ModelDischargeTest, and takes either one Uredjaj or two.
 */
using CommonLayer.Database;
using System.Data;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.CommonLayer.Database.ResultExport;


namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public interface INewTestPresenter
    {
        DataTable GetSetParameters(BatteryModel battery);
        int[] GetHeadersRowIndex();
        void Save(ModelDischargeTest resultToSave);
        void SetDevice(Uredjaj device);
        void SetDevices(Uredjaj device1, Uredjaj device2);
    }
}
