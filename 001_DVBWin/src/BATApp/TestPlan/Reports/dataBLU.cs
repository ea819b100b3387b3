/*
 * Builds the empty schema of the report's data set, with one named table per block the report
 * reads. Every column is a string except in CellResults and its copy, which add integer Test and
 * Cell columns, and in the per-cell value tables, which also hold a double Value. AddTable
 * registers each table as soon as it is built, and CopyOf clones a table already registered under
 * a new name, so every copy must follow its source. No rows are created here.
 */
using System;
using System.Data;

namespace ZALRINIA.Aplikacija.BATApp.TestPlan.Reports
{
    /// <summary>
    /// Skup tabela izvjestaja (CRViewer): tabele koje izvjestaj cita, sa kolonama kakve pravi DataSetExport.
    /// Izvjestaj ga ima kao izvor podataka iz dizajnera; podaci rezultata (RegData) zamjenjuju tabele istog imena.
    /// Slike grafika (tabela images) CRViewer dodaje sam.
    /// </summary>
    public partial class dataBLU : DataSet
    {
        /// <summary>
        /// Names must be unique in the set, as Tables.Add throws on a duplicate name.
        /// </summary>
        public dataBLU()
        {
            this.DataSetName = "dataBLU";
            AddTable("GeneralData", "StationName", "Location", "BatteryName", "BatteryCode", "DateTime", "AmbientTemp", "Humidity", "Pressure",
                "TestDevice", "SerialNumber", "OperatorName", "Supervisor", "Manufacturer", "BatteryType", "ModelSN", "CellVoltage",
                "NominalCapacity", "NumberCells", "ManufacturingDate", "CommissionDate", "LoadType", "Note");
            // Schema-only twin of GeneralData: Clone copies the columns but no rows.
            this.Tables.Add(CopyOf("GeneralData", "GeneralDataField"));
            AddTable("HeaderInfo", "CompanyName", "Address", "Contact", "Comments", "Alerts");
            this.Tables.Add(CopyOf("HeaderInfo", "HeaderInfoField"));
            AddTable("ReportHeaders", "TestPlanReport", "BatteryData", "Note", "TestDeviceSettings", "CellMeasurement", "Min", "Max", "ATemperature",
                "DischargeLimits", "Time", "String", "Capacity", "Cell", "VoltageV", "TestReport", "TestResults", "DischargeGraph", "Warning",
                "LoadProfileConfiguration", "MonitoringStatuses", "LoadProfileGraph", "BvrResults", "UIMode", "Scan", "IBARHeader");
            AddTable("SettingsData", "TestMode", "DischargeMode", "TestValue", "NumberBLUdevices", "CellMeasurementMode");
            this.Tables.Add(CopyOf("SettingsData", "SettingsDataField"));
            AddTable("dtLimits", "Limits", "Time", "Cell", "String", "Capacity");
            AddTable("dtLimits3", "Limits", "MIN", "MAX", "WARN");
            AddTable("dtCustomLimits", "CellNo", "MinV", "WarnV", "MaxV", "MaxmV");
            AddTable("dtIBARLimits", "ResistanceRefHeader", "ResistanceWarnHeader", "ResistanceFailHeader", "ResistanceRefValue", "ResistanceWarnValue",
                "ResistanceFailValue", "ResistanceLimits", "VoltageMinHeader", "VoltageMaxHeader", "VoltageWarnHeader", "VoltageMinValue",
                "VoltageMaxValue", "VoltageWarnValue", "VoltageLimits");
            AddTable("dtProfile", "Sample No (ID)", "Time t1", "Time t2", "Value (t1)", "Value (t2)");
            AddTable("dtResults", "Sample", "Time", "Voltage [V]", "Test current [A]", "Capacity [Ah]", "Test power [kW]", "Test resistance [Ohm]");
            AddTable("dtUIMode", "Sample", "Time", "VoltageV", "TotalCurrentA", "CapacityAh");
            AddTable("dtStatus", "Status");
            AddTable("dtBVRAmbientTemp", "Scan", "Time", "AmbientTemperature", "StringVoltage");
            // The two integer columns are added after the three strings and moved to the front,
            // giving Test, Cell, Type, Column, Value.
            DataTable cellResults = AddTable("CellResults", "Type", "Column", "Value");
            cellResults.Columns.Add("Test", typeof(int)).SetOrdinal(0);
            cellResults.Columns.Add("Cell", typeof(int)).SetOrdinal(1);
            // Cloned only now, so dtIBARResults gets the integer columns too, in the same order.
            this.Tables.Add(CopyOf("CellResults", "dtIBARResults"));
            foreach (string name in new[] { "dtBVR_v", "dtBVR_t", "dtBVR_at", "dtBVR_mV", "dtBVR_d", "dtIBAR_r", "dtIBAR_v", "dtIBAR_t", "dtIBAR_d" })
            {
                // A new instance for each name, because one DataTable cannot be added to a set
                // twice; all nine get the same six columns.
                DataTable values = new DataTable(name);
                values.Columns.Add("Cell", typeof(int));
                values.Columns.Add("Test", typeof(int));
                values.Columns.Add("Value", typeof(double));
                values.Columns.Add("Time", typeof(string));
                values.Columns.Add("Type", typeof(string));
                values.Columns.Add("Color", typeof(string));
                this.Tables.Add(values);
            }
        }

        /// <summary>
        /// All columns are strings in the given order, and the table is registered before it is
        /// returned so callers can add typed columns or clone it; for example, AddTable("dtStatus",
        /// "Status") gives one string column.
        /// </summary>
        private DataTable AddTable(string name, params string[] columns)
        {
            DataTable dt = new DataTable(name);
            foreach (string column in columns)
            {
                dt.Columns.Add(column, typeof(string));
            }
            this.Tables.Add(dt);
            return dt;
        }

        private DataTable CopyOf(string name, string newName)
        {
            // The indexer yields null for a name not yet added, and Clone would then throw; the
            // copy is returned unregistered, for the caller to add.
            DataTable dt = this.Tables[name].Clone();
            dt.TableName = newName;
            return dt;
        }
    }
}
