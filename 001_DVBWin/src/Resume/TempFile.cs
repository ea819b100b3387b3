/*
 * Saves a discharge test's state to one temp file in the local application data folder and reloads
 * it so the test can resume. The file's presence tells whether a resumable run exists.
 * getModelDischargeTest deserializes the file with BinaryFormatter once and caches the model in a
 * static field. getLastSample reads that cache directly, so getModelDischargeTest must have loaded
 * it first. _getTestInfo turns the loaded model into display tables.
 */
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ZALRINIA.Aplikacija.BATApp.Resources;

namespace ZALRINIA.Aplikacija.Resume
{
    using ZALRINIA.Aplikacija.BATApp.ResultExport;
    using ZALRINIA.Aplikacija.BATApp.TestPlan;
    using System;
    using System.Collections.Generic;
    using static ZALRINIA.Aplikacija.BATApp.TestPlan.DataSetExport;

    public static class TempFile
    {
        /// <summary>
        /// CreateDirectory makes sure the application data folder exists when the class first
        /// initializes. The temp file itself is only checked, read or deleted here, never created.
        /// </summary>
        public static string TempPathFile = System.IO.Path.Combine(Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).FullName, "TempDCDVVB");

        /// <summary>
        /// Once set, this cache is returned without rereading the file. Deleting the file does not
        /// clear it.
        /// </summary>
        private static ModelDischargeTest _model = null;

        public static bool checkRecentTempFile()
        {
            var resul = false;
            if (File.Exists(TempPathFile))
            {
                resul = true;
            }
            return resul;
        }

        public static void deleteTempFileIfExists()
        {
            if (File.Exists(TempPathFile))
            {
                File.Delete(TempPathFile);
            }
        }

        public static ModelDischargeTest getModelDischargeTest()
        {
            if (_model == null)
            {
                BinaryFormatter deserializer = new BinaryFormatter();
                // Any failure, such as a missing file, unreadable data or a different stored type,
                // leaves _model null. The caller then gets null, and the next call tries the file
                // again.
                try
                {
                    using (FileStream reader = File.OpenRead(TempPathFile))
                    {
                        reader.Position = 0;
                        _model = (ModelDischargeTest)deserializer.Deserialize(reader);
                    }
                }
                catch
                {
                    // if error keep model as null
                }
            }

            return _model;
        }

        public static SampleBLU getLastSample()
        {
            // Throws if the model was never loaded or holds no samples.
            return _model.blu_samples[_model.blu_samples.Count - 1];
        }

        public static DataTable getLastSampleTable(List<SampleBLU> samples)
        {
            DataTable resul = new DataTable();

            // An empty list gives a table with no columns and no rows.
            if (samples.Count > 0)
            {
                resul.Columns.Add(StringResources.SampleNo, typeof(string));
                resul.Columns.Add(StringResources.DischargeTimeHHMMSS, typeof(string));
                resul.Columns.Add(StringResources.VoltageV, typeof(double));
                resul.Columns.Add(StringResources.CurrentA, typeof(double));
                resul.Columns.Add(StringResources.PowerkW, typeof(double));
                resul.Columns.Add(StringResources.ResistanceOhm, typeof(double));
                resul.Columns.Add(StringResources.TestCapacityAh, typeof(double));

                var lastSample = samples[samples.Count-1];
                // The escaped colons keep the separators literal, giving for example "14:05:09".
                resul.Rows.Add(lastSample.Sample_id, lastSample.Sample_time.ToString("HH\\:mm\\:ss"), lastSample.Voltage, lastSample.Current, lastSample.Power, lastSample.Resistance,lastSample.Capacity);
            }

            return resul;
        }

        /// <summary>
        /// Items come back in this order: parameters, limits, profile, last sample. With no
        /// loadable model, all four tables are empty.
        /// </summary>
        public static Tuple<DataTable, DataTable, DataTable, DataTable> _getTestInfo()
        {
            var model = getModelDischargeTest();
            var testParameters = new DataTable();
            var hide_parameters = new DataTable();
            var profile = new DataTable();
            var limits = new DataTable();
            var LastSampleTable = new DataTable();

            if (model != null)
            {
                testParameters = newSettingsData(model.testSettingsParameters, model.testSettings, out hide_parameters);
                // Only the first table from the returned pair is kept.
                profile = newDTProfileTime(model.testSettings.ProfileValues, model.testSettings).Item1;
                limits = newDTLimits2(model.testSettings, model.testSettingsParameters, true);
                LastSampleTable = getLastSampleTable(model.blu_samples);
            }

            return new Tuple<DataTable, DataTable, DataTable, DataTable>(testParameters, limits, profile, LastSampleTable);
        }
    }
}
