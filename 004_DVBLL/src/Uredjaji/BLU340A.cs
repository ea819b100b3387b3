/*
 * Configures the BLU340A model with per-range values up to 260_300, Umax 300 and maxPower 28400.
 * Both profile and parallel are supported, and the ranges above 300 stay 0.
 */
using ZALRINIA.Komunikacija;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BLU340A : BLU
    {
        public BLU340A(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.struja_0_10 = 50;
            this.struja_10_20 = 100;
            this.struja_20_30 = 160;
            this.struja_30_40 = 160;
            this.struja_40_60 = 160;
            this.struja_60_72 = 160;
            this.struja_72_90 = 160;
            this.struja_90_130 = 160;
            this.struja_130_143 = 150;
            this.struja_143_260 = 110;
            this.struja_260_300 = 100;
            this.Umax = 300;
            this.maxPower = 28400;
            this.podrzava_profile = true;
            this.podrzava_parallel = true;
        }
    }
}
