/*
 * Simulates a BVR device in memory. Each override sleeps briefly to stand in for device response
 * time. Battery records live in a private list, which CreateNewBattery and DeleteBattery edit and
 * ReadDatabase copies. Test reads return fixed strings or generated current results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZALRINIA.BLL.Uredjaji.Demo.DownloadData;

namespace ZALRINIA.BLL.Uredjaji.Demo
{
    /// <summary>
    /// Zajednicko demo BVR uredjajima (BVR20demo, BVR11demo): lista baterija u memoriji, testni mod, liste testova i struja klijesta.
    /// </summary>
    public abstract class BVRdemo : BVR
    {
        private List<global::CommonLayer.BVR.BatteryData> _batteries = new List<global::CommonLayer.BVR.BatteryData>();

        protected BVRdemo(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
        }

        public override void SetTestMode(int mode)
        {
            Thread.Sleep(200);
        }

        public override void SetBattery(int id)
        {
            Thread.Sleep(200);
        }

        public override List<global::CommonLayer.BVR.BatteryData> ReadDatabase()
        {
            StopTest();
            Thread.Sleep(500);
            // Returns a copy, so a caller that edits the returned list does not change the stored
            // batteries.
            return new List<global::CommonLayer.BVR.BatteryData>(_batteries);
        }

        public override void CreateNewBattery(int id, int cellNumber, String manufacturer, String model, String type)
        {
            // Any record at the same LocationID is removed first, so each location holds at most
            // one battery and creating at an existing id replaces it.
            _batteries.RemoveAll(x => x.LocationID == id);
            _batteries.Add(new global::CommonLayer.BVR.BatteryData() { LocationID = id, NumberOfCells = cellNumber, Manufacturer = manufacturer, Model = model, BateryType = type });
            Thread.Sleep(300);
        }

        public override void DeleteBattery(int location)
        {
            // Deleting a location that holds no battery changes nothing.
            _batteries.RemoveAll(x => x.LocationID == location);
            Thread.Sleep(300);
        }

        public override string getTemperatureTests()
        {
            Thread.Sleep(300);
            return "T00010001 25-12-2015;14:14 OK END";
        }

        public override string getTestCPCurrent(string number)
        {
            Thread.Sleep(1000);
            // Convert.ToInt32 turns a null number into 0 and throws a FormatException for text
            // that is not an integer.
            return BVR20DemoResults.getCurrentResults(Convert.ToInt32(number), 10, 1.0, 10.0);
        }

        public override void ClearBuffer()
        {
            Thread.Sleep(100);
        }

        public override string getVoltageTests()
        {
            Thread.Sleep(300);
            return "M00010001 25-12-2015;14:13 OK END";
        }
    }
}
