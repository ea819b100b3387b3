/*
 * Writes a whole discharge-test result set (cell results, monitoring statuses, samples, charge
 * values, test info and both settings objects) into one file with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.Database.ResultExport;

namespace ZALRINIA.CommonLayer.ResultExport
{
    public class DVVB
    {
        /// <summary>
        /// Holds the current user's desktop folder; SaveResults writes to its own filepath argument
        /// instead.
        /// </summary>
        public static string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        public static void SaveResults(List<TestBVR> _tests, List<SampleBLU> _samples, List<CurrentCharge> _chargeValues, List<byte[]> _statuses, TestInfo _testInfo, TestSettings2 _testSettings2, TestSettings _settings, String filepath)
        {

         
            ModelDischargeTest model = new ModelDischargeTest
            {
                cell_results = _tests,
                monitoring_status = _statuses,
                blu_samples = _samples,
                testInfoParameters = _testInfo,
                testSettingsParameters = _testSettings2,
                testSettings = _settings,
                charge_Values = _chargeValues
            };
                BinaryFormatter formatter = new BinaryFormatter();
                // Resets attributes such as read-only on an existing file so File.Create can
                // overwrite it.
                if (File.Exists(filepath))
                {
                    File.SetAttributes(filepath, FileAttributes.Normal);
                }
                // File.Create truncates any existing file; every type in the model must be
                // serializable, or Serialize throws and leaves a partly written file.
                using (FileStream writer = File.Create(filepath))
                {
                    formatter.Serialize(writer, model);
                }
        }
    }
}
