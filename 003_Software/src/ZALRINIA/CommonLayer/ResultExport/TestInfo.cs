/*
 * Serializable set of descriptive strings for a test: station, battery, customer contact,
 * operators and device identification, plus DeviceData records per device and the header settings
 * in Report_headers. Most properties carry a DisplayName, which gives component-model consumers a
 * readable label in place of the member name.
 */
using System;
using System.ComponentModel;
using CommonLayer.Database.ResultExport;
using System.Drawing.Imaging;
using ZALRINIA.CommonLayer.ResultExport.TableClasses;

namespace ZALRINIA.CommonLayer.ResultExport
{
	/// <summary>
	/// This class holds all information about testing station, battery and connected devices
	/// </summary>
    [Serializable()]
	public class TestInfo
	{
        /// <summary>
        /// Created by the field initializer, so every constructed instance has header settings with
        /// empty strings and enabled set to false.
        /// </summary>
        public ReportHeaders Report_headers = new ReportHeaders();        

        
        public TestInfo()
        {
            // Only this property gets a value here; every other string stays null until a caller
            // assigns it.
            SBC_last_message = "";
           
        }

		/* STATION INFO */
        [DisplayName("Station name")]
		public String Station_name { get; set; }

        /// <summary>
        /// Values are free text, including numbers and dates such as humidity or commissioning
        /// date, so this class enforces no format.
        /// </summary>
        [DisplayName("Location")]
		public String Location { get; set; }

        [DisplayName("Battery name")]
		public String Battery_name { get; set; }

        [DisplayName("Battery code")]
		public String Battery_code { get; set; }

        [DisplayName("Date and Time")]
		public String Date_and_time { get; set; }

        [DisplayName("Ambient temp")]
        public string Ambient_temp { get; set; }

        [DisplayName("Humidity")]
        public string Humidity { get; set; }

        [DisplayName("Pressure")]
        public string Pressure { get; set; }

        [DisplayName("Manufacturer")]
        public string Manufacturer { get; set; }

        [DisplayName("Model")]
        public string Model { get; set; }

        [DisplayName("Commisioning date")]
        public string Commisioning_date { get; set; }

        [DisplayName("Type")]
        public string Type { get; set; }

        [DisplayName("Nominal cell capacity [Ah]")]
        public string Nominal_cell_capacity { get; set; }

        [DisplayName("Battery serial number")]
        public string Battery_serial_number { get; set; }

        [DisplayName("Note")]
		public string Note { get; set; } 

        [DisplayName("Company name")]
        public string Company_name { get; set; }

        [DisplayName("Address")]
        public string Address { get; set; }

        [DisplayName("E-mail")]
        public string E_mail { get; set; }

        [DisplayName("Telephone number")]
        public string Telephone_number { get; set; }

        [DisplayName("Web page")]
        public string Web_page { get; set; }

        [DisplayName("Operator(s) name")]
        public string Operators_name { get; set; }

        [DisplayName("Supervisor name")]
        public string Supervisor_name { get; set; }     

        /* DEVICE DATA */
        [DisplayName("Device 1")]
        public string Device1 { get; set; }
        /// <summary>
        /// Device1 to Device5 are plain strings, separate from the structured DeviceData properties
        /// below.
        /// </summary>
        [DisplayName("Device 2")]
        public string Device2 { get; set; }
        [DisplayName("Device 3")]
        public string Device3 { get; set; }
        [DisplayName("Device 4")]
        public string Device4 { get; set; }
        [DisplayName("Device 5")]
        public string Device5 { get; set; }

        [DisplayName("DV-B Win version")]
        public string DV_B_Win_version { get; set; }

        [DisplayName("Firmware version")]
        public string Firmware_version { get; set; }

        /// <summary>
        /// Has no DisplayName, so label-reading consumers see the property name.
        /// </summary>
        public string SBC_last_message { get; set; }

        /// <summary>
        /// Null until assigned; a DeviceData can only be created with its four-string constructor.
        /// </summary>
        public DeviceData BLU_DeviceData { get; set; }
        public DeviceData BVR_DeviceData { get; set; }
        public DeviceData BVS_DeviceData { get; set; }
		
	}
}
