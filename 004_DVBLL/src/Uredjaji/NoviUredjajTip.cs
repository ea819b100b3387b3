/*
 * Holds a device's identity (name, serial number, firmware and SBC versions) plus the parity and
 * baud rate used to open it, and derives a device-type enum from the name. An instance is built
 * either from four strings or by copying fields from a DeviceInfo, and only the DeviceInfo path
 * sets parity and baud rate. The enum is not stored: every read of TipUredjEnum maps the current
 * Naziv again, so changing Naziv changes the reported type.
 */
using CommonLayer;
using log4net;

namespace ZALRINIA.BLL.Uredjaji
{
    public class TipUredjaja
    {
        private string _naziv;

        public string Fw_version { set; get; }
        public string SerialNumber { set; get; }
        public string SBCVersion { get; set; }

        public byte ParityOpen { get; set; }
        public uint BaudrateOpen { get; set; }

        /// <summary>
        /// ParityOpen and BaudrateOpen are not set here, so they keep their default of 0.
        /// </summary>
        public TipUredjaja(string deviceName, string serialNumber, string firmwareVersion, string sbcVersion)
        {
            Naziv = deviceName;
            SerialNumber = serialNumber;
            Fw_version = firmwareVersion;
            SBCVersion = sbcVersion;
        }

        /// <summary>
        /// Copies all six values from DeviceInfo, including the port-opening parity and baud rate.
        /// </summary>
        public TipUredjaja(DeviceInfo _info)
        { 
            Naziv = _info._deviceName;
            SerialNumber = _info._serialNumber;
            Fw_version = _info._firmwareVersion;
            SBCVersion = _info._sbcVersion;
            ParityOpen = _info._parityOpen;
            BaudrateOpen = _info._baudrateOpen;
        }

        /// <summary>
        /// Accepts any string without checks; names the switch does not recognise later read as
        /// UNKNOWN.
        /// </summary>
        public string Naziv
        {
            get { return _naziv; }
            set { _naziv = value; }
        }

        

        /// <summary>
        /// Computed from _naziv on each access with no caching, so it always reflects the latest
        /// Naziv.
        /// </summary>
        public TipUredjajaEnum TipUredjEnum
        {
            get { return VratiEnumTip(_naziv); }
        }

        //Mapiranje naziva tipa uređaja u enum 
        private TipUredjajaEnum VratiEnumTip(string naziv)
        {
            // Matching is exact and case-sensitive, so "bvr20" falls through to default and gives
            // UNKNOWN; a null name matches no case and also gives UNKNOWN.
            switch (naziv)
            {
                // An empty name is listed explicitly but gives the same result as the default
                // branch.
                case "":
                    return TipUredjajaEnum.UNKNOWN;
                case "BVR":
                    return TipUredjajaEnum.BVR;
                case "BVR11":
                    return TipUredjajaEnum.BVR11;
                case "BVR20":
                    return TipUredjajaEnum.BVR20;
                case "BVR22":
                    return TipUredjajaEnum.BVR22;
                case "BVR200":
                    return TipUredjajaEnum.BVR200;
                case "BVR200_LT":
                    return TipUredjajaEnum.BVR200_LT;
                case "BVS":
                    return TipUredjajaEnum.BVS;
                case "BLU200A":
                    return TipUredjajaEnum.BLU200A;
                case "BLU220T":
                    return TipUredjajaEnum.BLU220T;
                case "BLU110T":
                    return TipUredjajaEnum.BLU110T;
                case "BLU200":
                    return TipUredjajaEnum.BLU200;
                case "BLU100A":
                    return TipUredjajaEnum.BLU100A;   
                case "BLU100K":
                    return TipUredjajaEnum.BLU100K;
                case "BLU340A":
                    return TipUredjajaEnum.BLU340A;
                case "BLU360V":
                    return TipUredjajaEnum.BLU360V;
                case "BLU50K":
                    return TipUredjajaEnum.BLU50K;
                case "BLU200Ademo":
                    return TipUredjajaEnum.BLU200Ademo;
                case "BVR20demo":
                    return TipUredjajaEnum.BVR20demo;
                case "BVR11demo":
                    return TipUredjajaEnum.BVR11demo;
                case "IBAR":
                    return TipUredjajaEnum.IBAR;
                case "IBARdemo":
                    return TipUredjajaEnum.IBARdemo;
                default:
                    return TipUredjajaEnum.UNKNOWN;
            }
        }
    }
}
