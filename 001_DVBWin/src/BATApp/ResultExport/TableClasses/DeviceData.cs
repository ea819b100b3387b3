/*
 * Identifies one instrument for a test record by name, firmware version, serial number and SBC
 * version. The only constructor takes all four, so there is no parameterless constructor.
 */
using System;


namespace ZALRINIA.Aplikacija.BATApp.ResultExport.TableClasses
{
    [Serializable]
    public class DeviceData
    {
        public string DeviceName { get; set; }
        public string FirmwareVersion { get;  set; }
        public string SerialNumber { get; set; }
        public string SBC_Version { get; set; }
        public DeviceData(string deviceName, string firmwareVersion, string serialNumber, string sbc_version)
        {
            this.DeviceName = deviceName;
            this.FirmwareVersion = firmwareVersion;
            this.SerialNumber = serialNumber;
            this.SBC_Version = sbc_version;
        }
    }
}
