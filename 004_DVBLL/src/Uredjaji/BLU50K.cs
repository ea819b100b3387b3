/*
 * Configures the BLU50K model by turning off profile and parallel support and nothing else. Every
 * per-range value and Umax stay 0, and maxPower stays at 20000.
 */
using ZALRINIA.Komunikacija;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BLU50K : BLU
    {
        public BLU50K(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.podrzava_profile = false;
            this.podrzava_parallel = false;
        }
    }
}
