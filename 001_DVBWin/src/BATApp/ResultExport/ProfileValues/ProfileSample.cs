/*
 * One timed segment from Start_time to End_time with two numeric values, all set together by the
 * only constructor.
 */
using System;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.ProfileValues
{
    public class ProfileSample
    {
        public TimeSpan Start_time { get; set; }
        public TimeSpan End_time { get; set; }
        public Double Value1 { get; set; }
        public Double Value2 { get; set; }
        public ProfileSample(TimeSpan _start, TimeSpan _end, Double v1, Double v2)
        {
            this.Start_time = _start;
            this.End_time = _end;
            this.Value1 = v1;
            this.Value2 = v2;
        }
    }
}
