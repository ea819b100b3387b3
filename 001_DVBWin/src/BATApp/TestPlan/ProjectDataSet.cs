using System;
using System.Data;

namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
    /// <summary>
    /// Skup tabela projekta; DataSetExport iz tabele UIValues (uzorak, vreme, struja, napon, kapacitet) pravi tabelu uzoraka praznjenja.
    /// </summary>
    public class ProjectDataSet : DataSet
    {
        public ProjectDataSet()
        {
            this.DataSetName = "ProjectDataSet";
            // Time and Capacity are text, while Current and Voltage are doubles. Added values must
            // match these types.
            DataTable uiValues = new DataTable("UIValues");
            uiValues.Columns.Add("Sample", typeof(int));
            uiValues.Columns.Add("Time", typeof(string));
            uiValues.Columns.Add("Current", typeof(double));
            uiValues.Columns.Add("Voltage", typeof(double));
            uiValues.Columns.Add("Capacity", typeof(string));
            this.Tables.Add(uiValues);
        }
    }
}
