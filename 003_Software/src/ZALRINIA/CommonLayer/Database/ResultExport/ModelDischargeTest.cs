/*
 * Holds one capacity test's results for export: database ids, a name and creation time, per-cell
 * results, BLU samples, charge values, monitoring status bytes and three settings objects. The
 * parameterless constructor fills every member. The OnDeserializing hook only recreates the four
 * lists, so a deserialized object starts with non-null collections before the stored data is read
 * in.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALRINIA.CommonLayer.Database.ResultExport;
using ZALRINIA.CommonLayer.Database.ResultExport.SettingsFiles;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.BVR;
using CommonLayer.Database;

namespace ZALRINIA.CommonLayer.Database.ResultExport
{
    [Serializable]
    public class ModelDischargeTest
    {
        public Int32 ID { get; set; }   //database id (in table TestCapacity)
        public Int32 batteryID { get; set; }    //database id (in table Batteries)

        public TestType type { get; set; }

        public string resultName { get; set; }     
        public string creationDate { get; set; }

        public List<TestBVR> cell_results { get; set; }
        public List<SampleBLU> blu_samples { get; set; }
        public List<CurrentCharge> charge_Values { get; set; }
        public List<byte[]> monitoring_status { get; set; }

        public TestInfo testInfoParameters { get; set; }
        public TestSettings2 testSettingsParameters { get; set; }
        public TestSettings testSettings { get; set; }

        #region Constructors
        /// <summary>
        /// Serializable deserialization does not run the constructor, so this resets only the
        /// lists; type, ids, strings and settings objects take whatever the stream holds.
        /// </summary>
        [OnDeserializing()]
        private void SetDefault(StreamingContext sc)
        {
            cell_results = new List<TestBVR>();
            blu_samples = new List<SampleBLU>();
            charge_Values = new List<CurrentCharge>();
            monitoring_status = new List<byte[]>();
        }
        

        public ModelDischargeTest()
        {
            type = TestType.Capacity;

            cell_results = new List<TestBVR>();
            blu_samples = new List<SampleBLU>();
            charge_Values = new List<CurrentCharge>();

            monitoring_status = new List<byte[]>();

            testInfoParameters = new TestInfo();
            // DateTime.Now.ToString() uses the current culture, so the stored text format depends
            // on the machine that created the object.
            testInfoParameters.Date_and_time = DateTime.Now.ToString();
            testSettingsParameters = new TestSettings2();
            testSettings = new TestSettings();

            // Seeds cell_results, blu_samples and charge_Values with one entry each from fixed
            // values; monitoring_status stays empty.
            List<CellBVR> cell = new List<CellBVR>();
            cell.Add(new CellBVR(1));
            cell_results.Add(new TestBVR("1", 1, 0d, 10d, cell, 1));
            blu_samples.Add(new SampleBLU(DateTime.Now, 2, 2, 1, 10, 3, 4));
            charge_Values.Add(new CurrentCharge(1, DateTime.Now));

            // Both strings copy the timestamp set above, so they are equal right after
            // construction.
            resultName = testInfoParameters.Date_and_time;
            creationDate = testInfoParameters.Date_and_time;
        }

        #endregion Constructors
    }
}
