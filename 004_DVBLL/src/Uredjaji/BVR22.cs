/*
 * Configures the BVR22 model by switching on four inherited flags in its constructor:
 * New_Byte_Results, measures_string_voltage, HasAmbientalTemperature and HasCellTemperature.
 */
using ZALRINIA.Komunikacija;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BVR22 : BVR
    {
        public BVR22(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.New_Byte_Results = true;
            this.measures_string_voltage = true;
            this.HasAmbientalTemperature = true;
            this.HasCellTemperature = true;
        }

    }
}
