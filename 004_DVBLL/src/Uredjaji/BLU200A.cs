/*
 * Configures the BLU200A model with per-range values up to 260_300, Umax 300 and maxPower 19700.
 * Both profile and parallel support are enabled, and the ranges above 300 stay 0.
 */
using ZALRINIA.Komunikacija;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BLU200A : BLU
    {
        public BLU200A(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.struja_0_10 = 60;
            this.struja_10_20 = 120;
            this.struja_20_30 = 240;
            this.struja_30_40 = 240;
            this.struja_40_60 = 240;
            this.struja_60_72 = 210;
            this.struja_72_90 = 130;
            this.struja_90_130 = 140;
            this.struja_130_143 = 140;
            this.struja_143_260 = 75;
            this.struja_260_300 = 70;
            this.Umax = 300;
            this.maxPower = 19700;
            this.podrzava_profile = true;
            this.podrzava_parallel = true;
        }
    }
}
