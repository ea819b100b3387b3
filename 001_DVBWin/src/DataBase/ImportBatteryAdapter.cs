using CommonLayer.Database;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System;
using System.Linq;

namespace ZALRINIA.Aplikacija.DataBase
{
    /// <summary>
    /// Converts one discharge test from the tool program into a BatteryModel. It is built once in
    /// the constructor, and GetBattery returns that same instance.
    /// </summary>
    public class ImportBatteryAdapter
    {
        public BatteryModel _battery { get; set; }

        public ImportBatteryAdapter(ModelDischargeTest test)
        {
            _battery = new BatteryModel();
            // The helpers dereference test.testInfoParameters and test.testSettings, so a test
            // missing either one throws NullReferenceException here.
            _battery.locationInfo = GetLocationInfo(test.testInfoParameters);
            _battery.batteryInfo = GetBatteryInfo(test.testInfoParameters, test.testSettings);
            _battery.referentValues = GetReferentValues(test.testSettings);
        }

        /// <summary>
        /// Returns the date about the locayion from where a battery has ben tested.
        /// </summary>
        /// <param name="info">An object provided by the tool program which holds the info the operator input in the parameters window.</param>
        public LocationInfo GetLocationInfo(TestInfo info)
        {
            return new LocationInfo()
            {
                LocationNo = info.Station_name,
                Location = info.Station_name,
                Username = info.Operators_name,
                Town = info.Location,
                ReportingTo = info.Company_name,
                Email = info.E_mail,
                Notes = info.Note
            };
        }

        /// <summary>
        /// Returns the date about a battery fron the side of the specification a battery has to pass or an information about a battery in general..
        /// </summary>
        /// <param name="testInfo">An object provided by the tool program which holds the info the operator input in the parameters window.</param>
        /// <param name="settings">All settings the operator input before the test starts.</param>
        public BatteryInfo GetBatteryInfo(TestInfo testInfo, TestSettings settings)
        {
            return new BatteryInfo()
            {
                BatteryId = testInfo.Battery_code,
                Manufacturer = testInfo.Manufacturer,
                BatteryModel = testInfo.Model,
                ManufacturingDate = DateTime.Now,
                NumberOfCells = (int)settings.Cell_number,
                CommisionDate = DateTime.Now,
                TypeOfLoad = testInfo.Type,
                CellVoltage = settings.Cell_voltage,
                SerialNumber = testInfo.Battery_serial_number,
                RatedCapacity = settings.Capacity_min
            };
        }

        /// <summary>
        /// Returns the date about a battery fron the side of the reference values of parameters it shoul have.
        /// </summary>
        /// <param name="settings">All settings the operator input before the test starts.</param>
        public ReferentValues GetReferentValues(TestSettings settings)
        {
            // The intercell and ambient-temperature limits come from settings._interfaceSettings
            // rather than from settings itself. That object must be non-null, or this throws.
            return new ReferentValues()
            {
                StringVoltageMin = settings.String_min,
                StringVoltageMax = settings.String_max,
                CellVoltageMin = settings.Cell_min,
                CellVoltageMax = settings.Cell_max,
                IntercellVoltageMin = settings._interfaceSettings.Min_intercell_voltage,
                IntercellVoltageMax = settings._interfaceSettings.Max_intercell_voltage,
                AmbientTemperatureMin = settings._interfaceSettings.Min_Atemperature,
                AmbientTemperatureMax = settings._interfaceSettings.Max_Atemperature,
                CapacityAhMin = settings.Capacity_min,
                CapacityAhMax = settings.Capacity_warn,
                InternalResistanceMin = settings.Min_resistance,
                InternalResistanceMax = settings.Max_resistance
            };
        }

        /// <summary>
        /// Returns the instance built in the constructor, so changes made through the result also
        /// show in _battery.
        /// </summary>
        public BatteryModel GetBattery()
        {
            return _battery;
        }
    }
}
