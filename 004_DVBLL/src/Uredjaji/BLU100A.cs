/*
 * Configures the BLU100A model. The constructor fills the per-range values up to 260_300, sets
 * Umax to 300 and maxPower to 14200, and enables profile support but not parallel mode. The ranges
 * above 300 stay 0.
 */
using ZALRINIA.Komunikacija;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BLU100A : BLU
    {
        public BLU100A(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.struja_0_10 = 40;
            this.struja_10_20 = 80;
            this.struja_20_30 = 160;
            this.struja_30_40 = 160;
            this.struja_40_60 = 160;
            this.struja_60_72 = 120;
            this.struja_72_90 = 120;
            this.struja_90_130 = 110;
            this.struja_130_143 = 100;
            this.struja_143_260 = 55;
            this.struja_260_300 = 50;
            this.Umax = 300;
            this.maxPower = 14200;
            this.podrzava_profile = true;
            this.podrzava_parallel = false;
        }
    }
}
