/*
 * Carries a device's name, firmware, serial-number and SBC version texts, together with the parity
 * and baud rate it was opened with.
 */
using System;

namespace ZALRINIA.BLL.Uredjaji
{
    public class DeviceInfo
    {
        public DeviceInfo()
        {

        }
        /// <summary>
        /// Parity and baud rate arrive as text. One that fails to parse leaves its property at 0,
        /// e.g. parity "300" is outside the byte range.
        /// </summary>
        public DeviceInfo(string name, string fw_version, string ser_num, string sbc_version, string parityOpen, string baudrateOpen)
        {
            _deviceName = name;
            _firmwareVersion = fw_version;
            _serialNumber = ser_num;
            _sbcVersion = sbc_version;
            UInt32 nBaudrateOpen = 0;
            byte nParity = 0;
            if (byte.TryParse(parityOpen, out nParity))
            {
                _parityOpen = nParity;
            }
            if (UInt32.TryParse(baudrateOpen, out nBaudrateOpen))
            {
                _baudrateOpen = nBaudrateOpen;
            }
        }

        public string _deviceName { get; set; }
        public string _firmwareVersion { get; set; }
        public string _serialNumber { get; set; }
        public string _sbcVersion { get; set; }
        public byte _parityOpen { get; set; }
        public UInt32 _baudrateOpen { get; set; }
    }
}
