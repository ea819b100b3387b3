using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace ZALRINIA.Aplikacija.BATApp.TestPlan.Reports
{
    public partial class dataBLU
    {
        /// <summary>
        /// Tabele izvjestaja za otvoreni rezultat, napravljene sa DataSetExport: opsti podaci i zaglavlje, postavke testa
        /// i granice, uzorci BLU praznjenja i UI moda, rezultati celija (BVR) i IBAR testova, statusi nadzora.
        /// </summary>
        public static dataBLU FromResult(Results results, TestSettings settings, TestSettings2 settings2, TestInfo info)
        {
            // Put replaces tables by name, so each table built here must carry the TableName of
            // the one it replaces.
            dataBLU ds = new dataBLU();
            var generalData = DataSetExport.newGeneralData(settings, info, settings2);
            ds.Put(generalData.Item1, generalData.Item2, generalData.Item3, generalData.Item4);
            DataTable settingsDataField;
            ds.Put(DataSetExport.newSettingsData(settings2, settings, out settingsDataField), settingsDataField);
            ds.Put(DataSetExport.newReportHeaderTable(settings));
            // Only the types for which CheckResults holds are passed on for limits.
            ResultTypeEnum[] types = new ResultTypeEnum[] { ResultTypeEnum.CellVoltage, ResultTypeEnum.CellTemperature,
                ResultTypeEnum.AmbientTemperature, ResultTypeEnum.IntercellConnectionVoltage }.Where(t => results.CheckResults(t)).ToArray();
            var limits = DataSetExport.newDTLimits2(settings, settings2, settings.Warning_limits, results.Blu_samples.Count > 0, types);
            ds.Put(limits.Item1, limits.Item2);
            if (settings.FlagCustomLimits)
            {
                ds.Put(DataSetExport.newDtCustomLimits(settings));
            }
            else
            {
                // Without custom limits the table is dropped rather than left empty. Remove by
                // name throws if dtCustomLimits is absent.
                ds.Tables.Remove("dtCustomLimits");
            }
            // A null or empty profile keeps the table ds was created with.
            if (settings.ProfileValues != null && settings.ProfileValues.Count > 0)
            {
                ds.Put(DataSetExport.newDTProfile(settings.ProfileValues));
            }
            ds.Put(results.BLU_getNumericalResults());
            if (results.ChargeValues.Count > 0)
            {
                ds.Put(results.GetCellResultsForUIMode());
            }
            DataTable test_t, test_mv, test_at, test_d;
            ds.Put(DataSetExport.newDtResultBVR2(results, settings));
            // Arguments are evaluated left to right, so the out tables are set before they are
            // passed on.
            ds.Put(DataSetExport.newDtResultBVR_v(out test_t, out test_mv, out test_at, out test_d, results, settings), test_t, test_mv, test_at, test_d);
            ds.Put(DataSetExport.GetTemperatureAndVoltage(results));
            // With no IBAR tests, the IBAR tables stay as they were when ds was created.
            if (results.IbarTests.Count > 0)
            {
                DataTable ibar_v, ibar_d, ibar_t;
                ds.Put(DataSetExport.newIBARResults(results.IbarTests, settings), DataSetExport.newIBARLimits(settings));
                ds.Put(DataSetExport.newDtResultIBAR_r(out ibar_v, out ibar_d, out ibar_t, results, settings), ibar_v, ibar_d, ibar_t);
            }
            ds.Put(DataSetExport.newDTStatus(results.MonitoringStatus));
            return ds;
        }

        /// <summary>Stavlja tabele umjesto praznih tabela istog imena.</summary>
        private void Put(params DataTable[] tables)
        {
            // A later table with the same name replaces an earlier one. Add throws if the table
            // already belongs to another DataSet.
            foreach (DataTable table in tables)
            {
                if (this.Tables.Contains(table.TableName))
                {
                    this.Tables.Remove(table.TableName);
                }
                this.Tables.Add(table);
            }
        }
    }
}
