/*
 * Configures the BLU220T model. The ranges up to 60_72 get values, and those from 72_90 up are 0.
 * Umax is 71 and maxPower is 19700, with both profile and parallel support.
 */
using ZALRINIA.Komunikacija;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BLU220T : BLU
    {
        public BLU220T(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.struja_0_10 = 100;
            this.struja_10_20 = 200;
            this.struja_20_30 = 350;
            this.struja_30_40 = 350;
            this.struja_40_60 = 350;
            this.struja_60_72 = 270;
            this.struja_72_90 = 0;
            this.struja_90_130 = 0;
            this.struja_130_143 = 0;
            this.struja_143_260 = 0;
            this.struja_260_300 = 0;
            this.Umax = 71;
            this.podrzava_profile = true;
            this.podrzava_parallel = true;
            this.maxPower = 19700;
        }
    }
}
