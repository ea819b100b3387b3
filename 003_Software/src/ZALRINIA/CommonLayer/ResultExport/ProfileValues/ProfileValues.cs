/*
 * Keeps an ordered list of profile segments, each running from Start_time to End_time with a start
 * value Value1 and an end value Value2. It turns that list into a display table, input labels,
 * graph points and a resampled time series. AddNewSample first validates a segment's times. It
 * then either stretches the last segment, when both are flat at the same value, or appends the new
 * one. getListForBLU reads values back through getValueForTime: flat segments give their value
 * directly and sloped ones are linearly interpolated.
 */
using CommonLayer.Database.ResultExport.Resources;
using ZALRINIA.CommonLayer.ResultExport.ProfileValues;
using System;
using System.Collections.Generic;
using System.Data;

namespace ZALRINIA.CommonLayer.ResultExport.ProfileValues
{
    public class ProfileValues
    {
        /// <summary>
        /// Segments in the order they were added; AddNewSample neither sorts them nor checks that a
        /// new segment starts where the previous one ended.
        /// </summary>
        public List<ProfileSample> samples { get; set; }

        public ProfileValues()
        {
            samples = new List<ProfileSample>();
        }

        /// <summary>
        /// Clears the list in place, so any caller holding a reference to samples sees it empty
        /// too.
        /// </summary>
        public void RemoveProfileSamples()
        {
            samples.Clear();
        }

        /// <summary>
        /// Returns an empty string on success or the validation message on failure, in which case
        /// nothing is stored. A flat segment at the same value as a flat last segment is merged:
        /// the last segment keeps its Start_time and takes the new End_time. For example, 0–60 s at
        /// 10 followed by 60–120 s at 10 becomes one 0–120 s segment at 10.
        /// </summary>
        public string AddNewSample(ProfileSample ps)
        {
            string msg = "";

            msg = ValidateTime(ps);

            if (msg == "")
            {
                // The early return skips the Add below, so a merged segment is not stored a second
                // time as its own entry.
                if (ConcatValue(ps))
                {
                    samples[samples.Count - 1].End_time = ps.End_time;

                    return msg;
                }
                
                samples.Add(ps);
            }

            return msg;
        }

        /// <summary>
        /// Does nothing on an empty list; after a merge it removes the whole merged segment, not
        /// only the part added last.
        /// </summary>
        public void RemoveLastSample()
        {
            if (samples.Count > 0)
            {
                samples.RemoveAt(samples.Count - 1);
            }
        }

        /// <summary>
        /// Checks order first, then length, so equal times fail the 5 s rule rather than the order
        /// rule. For example, 00:00:10 to 00:00:14 spans 4 s and returns the minimum-interval
        /// message.
        /// </summary>
        public string ValidateTime(ProfileSample ps)
        {
            string msg = "";

            if (ps.Start_time.TotalSeconds > ps.End_time.TotalSeconds)
            {
                return msg = "Time t2 must be higher than t1!";
            }

            if (ps.End_time.TotalSeconds - ps.Start_time.TotalSeconds < 5)
            {
                return msg = "Min time interval is 5 s!";
            }

            return msg;            
        }

        /// <summary>
        /// True only when a last segment exists and both it and ps are flat at the same value,
        /// compared with exact double equality. Times are not compared, so a gap or overlap between
        /// the two segments does not prevent the merge.
        /// </summary>
        public bool ConcatValue(ProfileSample ps)
        {
            bool con = false;

            ProfileSample lastSample = getLastSample();

            if (lastSample != null)
            {
                if (lastSample.Value1 == lastSample.Value2 && ps.Value1 == ps.Value2 && ps.Value1 == lastSample.Value1)
                {
                    con = true;
                }
            }            

            return con;
        }

        /// <summary>
        /// Builds a string-only table with one row per segment, numbered from 1. Current values get
        /// one decimal and power or resistance values two. For any other discharge type the unit
        /// and format stay empty: the value headers end in " []" and string.Format with an empty
        /// format gives empty value cells.
        /// </summary>
        public DataTable getProfileTable(TestSettings ts)
        {
            DataTable dt = new DataTable();

            string sUnit = "";
            string sFormat = "";

            switch (ts.Discharge_type)
            {
                case (int)global::CommonLayer.Database.ResultExport.Enums.DischargeType.Current:
                    sUnit = "A";
                    sFormat = "{0:0.0}";
                    break;
                case (int)global::CommonLayer.Database.ResultExport.Enums.DischargeType.Power:
                    sUnit = "kW";
                    sFormat = "{0:0.00}";
                    break;
                case (int)global::CommonLayer.Database.ResultExport.Enums.DischargeType.Resistance:
                    sUnit = "Ω";
                    sFormat = "{0:0.00}";
                    break;
            }

            dt = new DataTable();
            dt.Columns.Add(ReportResource.ProfileNo, typeof(string));
            dt.Columns.Add(ReportResource.StartTime, typeof(string));
            dt.Columns.Add(ReportResource.EndTime, typeof(string));
            dt.Columns.Add(ReportResource.StartValue + " [" + sUnit + "]", typeof(string));
            dt.Columns.Add(ReportResource.EndValue + " [" + sUnit + "]", typeof(string));

            for (int i = 0; i < samples.Count; i++)
            {
                // The hh specifier shows only the hours within a day, so a 25-hour time prints as
                // 01:00:00.
                dt.Rows.Add((i+1), samples[i].Start_time.ToString("hh\\:mm\\:ss"), samples[i].End_time.ToString("hh\\:mm\\:ss"), string.Format(sFormat, samples[i].Value1), string.Format(sFormat, samples[i].Value2));
            }

            return dt;
        }

        /// <summary>
        /// Labels the next segment to be entered. With n segments stored, times are numbered t(n+1)
        /// and t(n+2), and the values I, P or R use the same numbers; for example, two stored
        /// current segments give t3, t4, I3 and I4. An unrecognized discharge type leaves v1 and v2
        /// empty.
        /// </summary>
        public void getNewSampleLabels(TestSettings ts, out string t1, out string t2, out string v1, out string v2)
        {
            t1 = "";
            t2 = "";
            v1 = "";
            v2 = "";

            int sampleIndex = samples.Count + 1;

            t1 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Time + " t"+ sampleIndex + ":";
            t2 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Time + " t"+ (sampleIndex + 1) + ":";

            switch (ts.Discharge_type)
            {
                case (int)global::CommonLayer.Database.ResultExport.Enums.DischargeType.Current:
                    v1 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Current + " (I" + sampleIndex + "):";
                    v2 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Current + " (I" + (sampleIndex + 1) + "):";
                    break;
                case (int)global::CommonLayer.Database.ResultExport.Enums.DischargeType.Power:
                    v1 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Power + " (P" + sampleIndex + "):";
                    v2 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Power + " (P" + (sampleIndex + 1) + "):";
                    break;
                case (int)global::CommonLayer.Database.ResultExport.Enums.DischargeType.Resistance:
                    v1 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Resistance + " (R" + sampleIndex + "):";
                    v2 = global::CommonLayer.Database.ResultExport.Resources.StringResources.Resistance + " (R" + (sampleIndex + 1) + "):";
                    break;
            }            
        }

        /// <summary>
        /// Returns null for an empty list instead of throwing; ConcatValue depends on this so that
        /// the first segment is always appended.
        /// </summary>
        public ProfileSample getLastSample()
        {
            if (samples.Count > 0)
            {
                return samples[samples.Count - 1];
            }

            return null;
        }

        public ProfileSample getFirstSample()
        {
            if (samples.Count > 0)
            {
                return samples[0];
            }

            return null;
        }

        /// <summary>
        /// Emits two points per segment, start and end, with times rounded to whole seconds. Where
        /// adjacent segments share a boundary the time appears twice, which draws a vertical step
        /// between their values. An empty list yields two empty lists.
        /// </summary>
        public void getListForGraph(out List<double> time, out List<double> test_values)
        {
            time = new List<double>();
            test_values = new List<double>();

            if (samples.Count > 0)
            {
                for (int i = 0; i < samples.Count; i++)
                {
                    ProfileSample ps = samples[i];
                    int seconds1 = (int)Math.Round(ps.Start_time.TotalSeconds, 0);
                    int seconds2 = (int)Math.Round(ps.End_time.TotalSeconds, 0);
                    time.Add(seconds1);
                    time.Add(seconds2);
                    test_values.Add(ps.Value1);
                    test_values.Add(ps.Value2);
                }
            }
        }

        /// <summary>
        /// Produces matching time and value lists, with every value taken from getValueForTime. A
        /// flat segment adds its start only if it is first in the list, and its end only if it is
        /// not last. A sloped segment is walked in 5 s steps from its rounded start up to, but
        /// excluding, its rounded end.
        /// </summary>
        public void getListForBLU(out List<double> time, out List<double> test_values)
        {
            time = new List<double>();
            test_values = new List<double>();

            if (samples.Count > 0)
            {
                for (int i = 0; i < samples.Count; i++)
                {
                    ProfileSample ps = samples[i];

                    if (ps.Value1 == ps.Value2) // Sample is constant
                    {
                        int fromTime = (int)Math.Round(ps.Start_time.TotalSeconds, 0);
                        int toTime = (int)Math.Round(ps.End_time.TotalSeconds, 0);
                        // For example, a flat first segment from 0 to 60 s, followed by others,
                        // adds 0 and 60; a flat middle segment adds only its end time.
                        if (i == 0)
                        {
                            time.Add(fromTime);
                        }
                        if (i != (samples.Count - 1))
                        {
                            time.Add(toTime);
                        }
                        if (i == 0)
                        {
                            test_values.Add(getValueForTime(fromTime));
                        }
                        if (i != (samples.Count - 1))
                        {
                            test_values.Add(getValueForTime(toTime));
                        }
                    }
                    else // Sample is not constant
                    {
                        int fromTime = (int)Math.Round(ps.Start_time.TotalSeconds, 0);
                        int toTime = (int)Math.Round(ps.End_time.TotalSeconds, 0);

                        // For a sloped segment from 0 to 20 s this gives times 0, 0, 5, 10, 15. At
                        // t == 0 both conditions add a point; any step other than toTime - 1 is
                        // added once.
                        for (int t = fromTime; t < toTime; t+=5)
                        {
                            if (t == 0)
                            {
                                time.Add(t);
                            }
                            if (t != (toTime - 1))
                            {
                                time.Add(t);
                            }
                            if (t == 0)
                            {
                                test_values.Add(getValueForTime(t));
                            }
                            if (t != (toTime - 1))
                            {
                                test_values.Add(getValueForTime(t));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the segment added last whose span contains the second, so at a shared boundary the
        /// later entry wins. If no segment contains the second, ps is null and reading Value1
        /// throws a NullReferenceException.
        /// </summary>
        public double getValueForTime(int second)
        {
            double dRes = 0;

            // Seconds past 59 carry into minutes and hours, so 3700 becomes 01:01:40.
            TimeSpan ts = new TimeSpan(0, 0, second);

            ProfileSample ps = samples.FindLast(p => p.Start_time <= ts && p.End_time >= ts);

            if (ps.Value1 == ps.Value2) // Sample is constant
            {
                return ps.Value1;
            }
            else
            {
                int x = second;
                int x1 = (int)Math.Round(ps.Start_time.TotalSeconds, 0);
                int x2 = (int)Math.Round(ps.End_time.TotalSeconds, 0);
                double y1 = ps.Value1;
                double y2 = ps.Value2;

                // Linear interpolation between the rounded segment ends, rounded to two decimals.
                // For example, 10 at 0 s to 20 at 60 s gives 10 + 30·10/60 = 15 at 30 s.
                double nom = (double)(x - x1) * (y2 - y1);
                double denom = (double)(x2 - x1);
                dRes = Math.Round(nom / denom + y1, 2);
            }
            
            return dRes;
        }
    }
}
