using System;

namespace ZALRINIA.BLL.Uredjaji.SettingsObjects
{
    /// <summary>
    /// Najkrace vreme uzorkovanja BVS uredjaja: moduli se ocitavaju jedan za drugim,
    /// pa vreme raste sa brojem modula (jedna sekunda po modulu).
    /// </summary>
    public class SampleRateBVS
    {
        public TimeSpan GetMinimumTimeSpan(double numberOfModules)
        {
            // Partial modules round up and the result is never below one second: 2.3 gives 3 s, 0
            // gives 1 s.
            int seconds = Math.Max(1, (int)Math.Ceiling(numberOfModules));
            return new TimeSpan(0, 0, seconds);
        }
    }
}
