/*
 * Prepares a new discharge test for one battery. GetSetParameters flattens the battery's location,
 * battery data and reference values into a two-column name/value table, and GetHeadersRowIndex
 * reports where each section header sits in it. Save stores a finished test result under the
 * battery ID given to the constructor. SetDevice picks which device-specific settings panel the
 * view shows, based on the device's type name.
 */
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL.Database;
using ZALRINIA.CommonLayer.Database.ResultExport;
using CommonLayer.Database;
using System;
using System.Data;
using System.Linq;
using ZALRINIA.Aplikacija.DataBase.Resources;

namespace ZALRINIA.Aplikacija.DataBase.Presenters
{
    public class NewTestPresenter:INewTestPresenter
    {
        public INewTestView _view;
        public int _batteryID;
        /// <summary>
        /// Holds a ResultAdapter, so it saves test results, not battery records.
        /// </summary>
        private IModelAdapter<ModelDischargeTest> _batteryAdapter;

        public NewTestPresenter(INewTestView view, int batteryID)
        {
            _view = view;
            _batteryAdapter = new ResultAdapter();
            _batteryID = batteryID;
        }

        /// <summary>
        /// Adds rows to the table passed in; the caller owns the table and its columns.
        /// </summary>
        public void GetLocationInfoSetParameters(DataTable parameters, LocationInfo location)
        {
            // Each section starts with a header row whose value cell is empty, followed here by
            // six location rows.
            parameters.Rows.Add(DBResource.locationDataHeaderName, "");
            parameters.Rows.Add(DBResource.locationNoParameterName, location.LocationNo);
            parameters.Rows.Add(DBResource.locationParameterName, location.Location);
            parameters.Rows.Add(DBResource.usernameParameterName, location.Username);
            parameters.Rows.Add(DBResource.townParameterName, location.Town);
            parameters.Rows.Add(DBResource.reportingToParameterName, location.ReportingTo);
            parameters.Rows.Add(DBResource.emailParameterName, location.Email);
        }

        public void GetBatteryInfoSetParameters(DataTable parameters, BatteryInfo battery)
        {
            // Ten battery rows follow this header; the notes field is not listed.
            parameters.Rows.Add(DBResource.batteryInfoHeaderName, "");
            parameters.Rows.Add(DBResource.batteryIDColumnName, battery.BatteryId);
            parameters.Rows.Add(DBResource.manufacturerColumnName, battery.Manufacturer);
            parameters.Rows.Add(DBResource.modelColumnName, battery.BatteryModel);
            parameters.Rows.Add(DBResource.manufacturingDateColumnName, battery.ManufacturingDate);
            parameters.Rows.Add(DBResource.numberOfCellsColumnName, battery.NumberOfCells);
            parameters.Rows.Add(DBResource.commisionDateColumnName, battery.CommisionDate);
            parameters.Rows.Add(DBResource.typeOfLoadColumnName, battery.TypeOfLoad);
            parameters.Rows.Add(DBResource.cellVoltageColumnName, battery.CellVoltage);
            parameters.Rows.Add(DBResource.serialNumberColumnName, battery.SerialNumber);
            parameters.Rows.Add(DBResource.ratedCapacityColumnName, battery.RatedCapacity);
        }

        public void GetReferentValuesSetParameters(DataTable parameters, ReferentValues values)
        {
            parameters.Rows.Add(DBResource.referentValuesHeaderName, "");
            parameters.Rows.Add(DBResource.stringVoltageMinParameterName, values.StringVoltageMin);
            parameters.Rows.Add(DBResource.stringVoltageMaxParameterName, values.StringVoltageMax);
            parameters.Rows.Add(DBResource.cellVoltageMinParameterName, values.CellVoltageMin);
            parameters.Rows.Add(DBResource.cellVoltageMaxParameterName, values.CellVoltageMax);
            parameters.Rows.Add(DBResource.intercellVoltageMinParameterName, values.IntercellVoltageMin);
            parameters.Rows.Add(DBResource.intercellVoltageMaxParameterName, values.IntercellVoltageMax);
            parameters.Rows.Add(DBResource.specificGravityMinParameterName, values.SpecificGravityMin);
            parameters.Rows.Add(DBResource.specificGravityMaxParameterName, values.SpecificGravityMax);
            parameters.Rows.Add(DBResource.cellTemperatureMinParameterName, values.CellTemperatureMin);
            parameters.Rows.Add(DBResource.cellTemperatureMaxParameterName, values.CellTemperatureMax);
            parameters.Rows.Add(DBResource.ambientTemperatureMinParameterName, values.AmbientTemperatureMin);
            parameters.Rows.Add(DBResource.ambientTemperatureMaxParameterName, values.AmbientTemperatureMax);
            // Test time becomes one string: hours, minutes and seconds, each followed by its
            // resource abbreviation. For 2 h, 30 min and 0 s the value reads 2, abbreviation, 30,
            // abbreviation, 0, abbreviation.
            parameters.Rows.Add(DBResource.testTimeParameterName, values.TestTimeHours + DBResource.hoursAbbreviation + values.TestTimeMinutes + DBResource.minutesAbbreviation + values.TestTimeSeconds + DBResource.secondsAbbreviation);
            parameters.Rows.Add(DBResource.testCurrentParameterName, values.TestCurrent);
            parameters.Rows.Add(DBResource.ratedCapacityMinParameterName, values.CapacityAhMin);
            parameters.Rows.Add(DBResource.ratedCapacityMaxParameterName, values.CapacityAhMax);
            parameters.Rows.Add(DBResource.ratedCapacityMinPercentParameterName, values.CapacityPercentMin);
            parameters.Rows.Add(DBResource.ratedCapacityMaxPercentParameterName, values.CapacityPercentMax);
            parameters.Rows.Add(DBResource.impedanceMinParameterName, values.InternalResistanceMin);
            parameters.Rows.Add(DBResource.impedanceMaxParameterName, values.InternalResistanceMax);
        }

        public DataTable GetSetParameters(BatteryModel battery)
        {
            var parameters = new DataTable();
            // Column names must be unique within a DataTable, so one space and two spaces give two
            // distinct but blank-looking headers.
            parameters.Columns.Add(" ");
            parameters.Columns.Add("  ");
            // Section order here fixes the header positions returned by GetHeadersRowIndex.
            GetLocationInfoSetParameters(parameters, battery.locationInfo);
            GetBatteryInfoSetParameters(parameters, battery.batteryInfo);
            GetReferentValuesSetParameters(parameters, battery.referentValues);
            return parameters;
        }

        public int[] GetHeadersRowIndex()
        {
            // The location header at 0 plus six rows puts the battery header at 7. That header
            // plus ten rows (8 to 17) puts the reference-values header at 18. Changing any
            // section's row count shifts these positions.
            return new int[] { 0, 7, 18 };
        }

        public void Save(ModelDischargeTest resultToSave)
        {
            // The constructor's battery ID links the saved result to its battery.
            _batteryAdapter.SaveModel(resultToSave, _batteryID);
        }

        public void SetDevice(Uredjaj device)
        {
            // The enum's name is matched by substring in the order BLU, BVR, BVS, and the first
            // match wins. The device is then cast to the matching class, which throws
            // InvalidCastException if the object is not that class. A name matching none of these
            // leaves the view unchanged.
            string typeName = device.Tip.TipUredjEnum.ToString();
            if (typeName.Contains("BLU"))
            {
                var blu = (BLU)device;
                _view.ShowBLUTestSettings(blu);
            }
            else if (typeName.Contains("BVR"))
            {
                var bvr = (BVR)device;
                _view.ShowBVRTestSettings(bvr);
            }
            else if (typeName.Contains("BVS"))
            {
                var bvs = (BVS)device;
                _view.ShowBVSTestSettings(bvs);
            }
        }

        public void SetDevices(Uredjaj device1, Uredjaj device2)
        {
            // Only when the first device's type name contains BLU is the second device's type
            // examined.
            string typeName1 = device1.Tip.TipUredjEnum.ToString();
            if (typeName1.Contains("BLU"))
            {
                string typeName2 = device2.Tip.TipUredjEnum.ToString();
                if (typeName2.Contains("BVR"))
                {

                }
                else if (typeName2.Contains("BVS"))
                {

                }
            }
        }
    }
}
