/*
 * Two serializable records. DeviceData holds a device's name, firmware, serial number and board
 * version strings. ReportHeaders holds an enabled flag, header text fields, alerts and an optional
 * logo image stored as bytes.
 */
using System;
using System.Runtime.Serialization;

namespace ZALRINIA.CommonLayer.ResultExport.TableClasses
{
    [Serializable]
    public class DeviceData
    {
        public String DeviceName { get; set; }
        public String FirmwareVersion { get; set; }
        public String SerialNumber { get; set; }
        public String SBC_Version { get; set; }

        /// <summary>
        /// DeviceData has no parameterless constructor, so every instance is built with all four
        /// strings given.
        /// </summary>
        public DeviceData(string deviceName, string firmwareVersion, string serialNumber, string sbc_version)
        {
            DeviceName = deviceName;
            FirmwareVersion = firmwareVersion;
            SerialNumber = serialNumber;
            SBC_Version = sbc_version;
        }
    }

    [Serializable]
    public class ReportHeaders
    {
        public bool enabled { get; set; }
        public string company_name { get; set; }
        public string address { get; set; }
        public string contact { get; set; }
        public string comments { get; set; }
        public string alerts { get; set; }
        public bool logo_shown { get; set; }

        public byte[] logo { get; set; }


        /// <summary>
        /// Every text field starts as an empty string rather than null, while logo stays null until
        /// it is assigned.
        /// </summary>
        public ReportHeaders()
        {
            this.enabled = false;
            this.company_name = "";
            this.address = "";
            this.contact = "";
            this.comments = "";
            this.logo_shown = false;
            this.alerts = "";
        }

        // Settings - add default values when not defined in settings files
        [OnDeserializing]
        void SetDefault(StreamingContext sc)
        {
            // Runs before stored members are applied; logo is not reset here, so it stays null
            // when the stream has none.
            this.enabled = false;
            this.company_name = "";
            this.address = "";
            this.contact = "";
            this.alerts = "";
            this.comments = "";
            this.logo_shown = false;
        }
    }
}
