/*
 * Specializes the BVR device for the BVR11. It turns on string-voltage limits from firmware 1.12.
 * Stopping resends the stop command until the reply contains STOP.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Timers;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BVR11 : BVR
    {
        public BVR11(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {

            double temp = 0;

            HasAmbientalTemperature = true;
            HasCellTemperature = false;
            // With invariant-culture parsing, "1.12" reads the same on any locale. For "1.10",
            // string limits stay off, but New_Byte_Results keeps the value the base constructor
            // set for 1.07 and up.
            if (double.TryParse(_deviceInfo._firmwareVersion, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp) && temp >= 1.12)
            {
                New_Byte_Results = true;
                measures_string_voltage = true;
            }
        }

        public override void StopScan()
        {
            String validation = "";
            int br_pokusaja_stop = 0;
            // Makes up to five attempts, each waiting through up to ten empty reads, and ends once
            // the gathered reply contains STOP.
            do
            {
                PosaljiKomandu(Commands.StopTest);
                validation = WaitForResponse("STOP", 10);
                br_pokusaja_stop++;

            } while (!validation.Contains("STOP") && br_pokusaja_stop < 5);
        }

    }
}
