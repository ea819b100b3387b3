/*
 * Loads saved discharge-test results from a file by deserializing a ModelDischargeTest with a
 * BinaryFormatter whose Binder is a ResultFileBinder. The first two methods catch any exception
 * from opening or deserializing and then reread the same file as a DataSet through
 * SaveOpenSettings.OpenResult, building cell results with ImportDataSetFile.getCellResultsFromDS.
 * The third method has no such fallback, so its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport
{
    public static class ImportCellResultsFile
    {
        /// <summary>
        /// Returns only the model's cell_results; _settings is used only when the DataSet fallback
        /// runs.
        /// </summary>
        public static List<TestBVR> getCellResultsFromFile(string fileName, TestSettings _settings)
        {
            List<TestBVR> cell_results = new List<TestBVR>();
            // The binder decides which types the type names stored in the stream resolve to during
            // deserialization.
            IFormatter formatter = new BinaryFormatter() { Binder = new ResultFileBinder() };
            try
            {
                using (FileStream s = File.OpenRead(fileName))
                {
                    s.Position = 0;
                    cell_results = ((ModelDischargeTest)formatter.Deserialize(s)).cell_results;
                }
            }
            catch(Exception ex)
            {
                DataSet ds = new DataSet();
                ds = SaveOpenSettings.OpenResult(fileName);
                cell_results = ImportDataSetFile.getCellResultsFromDS(ds, _settings);
            }
            
            return cell_results;
        }

        /// <summary>
        /// Returns the whole model, but in the fallback path only cell_results is filled and every
        /// other field keeps the value set by the ModelDischargeTest constructor.
        /// </summary>
        public static ModelDischargeTest GetModelFromImport(string fileName, TestSettings _settings)
        {
            IFormatter formatter = new BinaryFormatter() { Binder = new ResultFileBinder() };
            // Created before the try so the catch block has an object to put the fallback cell
            // results into.
            ModelDischargeTest modelDischargeTest = new ModelDischargeTest();
            try
            {
                using (FileStream s = File.OpenRead(fileName))
                {
                    s.Position = 0;
                    modelDischargeTest = (ModelDischargeTest)formatter.Deserialize(s);
                }
            }
            catch (Exception ex)
            {
                DataSet ds = new DataSet();
                ds = SaveOpenSettings.OpenResult(fileName);
                modelDischargeTest.cell_results = ImportDataSetFile.getCellResultsFromDS(ds, _settings);
            }
            return modelDischargeTest;
        }

        /// <summary>
        /// Splits one deserialized model into a tuple of samples, profile rows, the two settings
        /// objects and the test info; profiles is taken from the same testSettings that is returned
        /// as the fifth item.
        /// </summary>
        public static Tuple<List<SampleBLU>, List<string[]>, TestSettings2, TestInfo, TestSettings> getDischargeSamplesFromFile(string fileName)
        {
            List<SampleBLU> sampleBLUs = new List<SampleBLU>();
            List<string[]> profiles = new List<string[]>();
            TestSettings2 ts2 = new TestSettings2();
            TestInfo ti = new TestInfo();
            TestSettings ts = new TestSettings();
            IFormatter formatter = new BinaryFormatter() { Binder = new ResultFileBinder() };
            using (FileStream s = File.OpenRead(fileName))
            {
                s.Position = 0;
                ModelDischargeTest modelDischargeTest = (ModelDischargeTest)formatter.Deserialize(s);
                sampleBLUs = modelDischargeTest.blu_samples;
                profiles = modelDischargeTest.testSettings.ProfileValues;
                ti = modelDischargeTest.testInfoParameters;
                ts2 = modelDischargeTest.testSettingsParameters;
                ts = modelDischargeTest.testSettings;
            }
            return new Tuple<List<SampleBLU>, List<string[]>, TestSettings2, TestInfo, TestSettings>(sampleBLUs, profiles, ts2, ti, ts);
        }
    }
}
