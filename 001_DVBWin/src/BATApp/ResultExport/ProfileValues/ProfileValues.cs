/*
 * Keeps a discharge profile as an ordered list of ProfileSample intervals, each with a start and
 * end time and a start and end value. AddNewSample checks each new interval with ValidateTime and
 * merges it into the last one when both are flat at the same value (ConcatValue). The list is then
 * turned into a report table, input labels for the next sample, point lists for a graph, and a
 * 5-second grid of values built through getValueForTime. getValueForTime interpolates linearly
 * inside the matching interval.
 */
using System;
using System.Collections.Generic;
using ZALRINIA.Aplikacija.BATApp.Resources;
using System.Data;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.ProfileValues
{
    public class ProfileValues
    {
        public List<ProfileSample> samples { get; set; }

        public ProfileValues()
        {
            this.samples = new List<ProfileSample>();
        }

        public void RemoveProfileSamples()
        {
            samples.Clear();
        }

        /// <summary>
        /// Returns an empty string on success or the validation message, and in that case adds
        /// nothing. Example: last sample 0–60 s flat at 10 and new sample 60–120 s flat at 10
        /// extend the last sample to 0–120 s instead of adding a second entry.
        /// </summary>
        public string AddNewSample(ProfileSample ps)
        {
            string message = ValidateTime(ps);
            if (message == "")
            {
                if(ConcatValue(ps))
                {
                    this.samples[this.samples.Count - 1].End_time = ps.End_time;
                }
                else
                {
                    this.samples.Add(ps);
                }
            }
            return message;
        }

        public void RemoveLastSample()
        {
            if (this.samples.Count > 0)
            {
                this.samples.RemoveAt(this.samples.Count - 1);
            }
        }

        /// <summary>
        /// Checks the order first, then a minimum length of 5 s: 10 s to 14 s fails with
        /// MinIntervalError, and equal start and end pass the first check but fail the second.
        /// </summary>
        public string ValidateTime(ProfileSample ps)
        {
            string message = "";
            if (ps.Start_time.TotalSeconds > ps.End_time.TotalSeconds)
            {
                message = StringResources_BATForm.T2MustBeHigherThenT1;
                return message;                
            }

            if (ps.End_time.TotalSeconds - ps.Start_time.TotalSeconds < 5)
            {
                message = StringResources_BATForm.MinIntervalError;
                return message;
            }
            return message;
        }

        /// <summary>
        /// Function for profile sample validation to concat values, in profile.
        /// </summary>
        /// <param name="ps"></param>
        /// <returns>TRUE - values can be concatenated with last sample, FALSE - otherwise</returns>
        public bool ConcatValue(ProfileSample ps)
        {
            bool ret = false;
            ProfileSample lastSample = this.getLastSample();
            if (lastSample != null)
            {
                if (lastSample.Value1 == lastSample.Value2 && ps.Value1 == ps.Value2 && ps.Value1 == lastSample.Value1)
                {
                    ret = true;
                }
            }
            return ret;
        }

        public DataTable getProfileTable(TestSettings ts)
        {
            DataTable dt = new DataTable();
            string dischargeType = "";
            string decimals = "";
            // Discharge_type 1, 2 and 3 choose the unit and decimal places. Any other value leaves
            // both empty, so the value cells come out as empty strings.
            switch (ts.Discharge_type)
            {
                case 1:
                    dischargeType = "A";
                    decimals = "{0:0.0}";
                    break;
                case 2:
                    dischargeType = "kW";
                    decimals = "{0:0.00}";
                    break;
                case 3:
                    dischargeType = "Ω";
                    decimals = "{0:0.00}";
                    break;
            }
            dt = new DataTable();
            dt.Columns.Add(ReportResource.ProfileNo, typeof(string));
            dt.Columns.Add(ReportResource.StartTime, typeof(string));
            dt.Columns.Add(ReportResource.EndTime, typeof(string));
            dt.Columns.Add(ReportResource.StartValue + " [" + dischargeType + "]", typeof(string));
            dt.Columns.Add(ReportResource.EndValue + " [" + dischargeType + "]", typeof(string));
            for (int i = 0; i < this.samples.Count; i++)
            {
                dt.Rows.Add(new object[] { (i + 1), this.samples[i].Start_time.ToString(@"hh\:mm\:ss"),
                    this.samples[i].End_time.ToString(@"hh\:mm\:ss"), string.Format(decimals, this.samples[i].Value1), string.Format(decimals, this.samples[i].Value2) });
            }
                       
            return dt;
        }

        /// <summary>
        /// Labels are numbered from Count + 1, e.g. with 2 samples the next sample is labelled t3,
        /// t4 and I3, I4 for current. An unhandled Discharge_type leaves the value labels empty.
        /// </summary>
        public void getNewSampleLabels(TestSettings ts, out string t1, out string t2, out string v1, out string v2)
        {
            t1 = ""; t2 = "";
            v1 = ""; v2 = "";
            int lastSampleIndex = this.samples.Count + 1;
            t1 = StringResources.Time + " t" + lastSampleIndex + ":";
            t2 = StringResources.Time + " t" + (lastSampleIndex + 1) + ":";
            switch (ts.Discharge_type)
            {
                case 1:
                    v1 = StringResources.Current + " (I" + lastSampleIndex + "):";
                    v2 = StringResources.Current + " (I" + (lastSampleIndex + 1) + "):";
                    break;
                case 2:
                    v1 = StringResources.Power + " (P"+ lastSampleIndex + "):";
                    v2 = StringResources.Power + " (P" + (lastSampleIndex + 1) + "):";
                    break;
                case 3:
                    v1 = StringResources.Resistance + " (R" + lastSampleIndex + "):";
                    v2 = StringResources.Resistance + " (R" + (lastSampleIndex + 1) + "):";
                    break;
            }

        }

        public ProfileSample getLastSample()
        {
            if (this.samples.Count > 0)
            {
                return this.samples[this.samples.Count - 1];
            }
            return null;
        }

        public ProfileSample getFirstSample()
        {
            if (this.samples.Count > 0)
            {
                return this.samples[0];
            }
            return null;
        }

        /// <summary>
        /// Foarmat profila, pri čemer se [x] ponavlja v pattern-u
        /// [x]: [t1, t2, v1, v2]
        /// [t1, t2]  – so v sekundah
        /// [v1, v2] – so v tipu profila
        /// </summary>
        /// <param name="time"></param>
        /// <param name="test_values"></param>
        public void getListForGraph(out List<double> time, out List<double> test_values)
        {
            time = new List<double>();
            test_values = new List<double>();

            if (this.samples.Count > 0)
            {
                for (int i = 0; i < this.samples.Count; i++)
                {
                    ProfileSample sample = this.samples[i];
                    //Start
                    int t1 = (int)Math.Round(sample.Start_time.TotalSeconds, 0);
                    //End
                    int t2 = (int)Math.Round(sample.End_time.TotalSeconds, 0);

                    time.Add(t1);
                    time.Add(t2);

                    test_values.Add(sample.Value1);
                    test_values.Add(sample.Value2);

                }
            }

        }

        /// <summary>
        /// Flat samples add their start point only for the first sample and their end point for
        /// every sample but the last. Ramp samples are stepped every 5 s from the start up to but
        /// not including the end, e.g. 0–20 s gives 0, 5, 10, 15. Every value comes from
        /// getValueForTime.
        /// </summary>
        public void getListForBLU(out List<double> time, out List<double> test_values)
        {
            time = new List<double>();
            test_values = new List<double>();

            if (this.samples.Count > 0)
            {
                for (int i = 0; i < this.samples.Count; i++)
                {
                    ProfileSample sample = this.samples[i];
                    if (sample.Value1 == sample.Value2)
                    {
                        int t1 = (int)Math.Round(sample.Start_time.TotalSeconds, 0);
                        int t2 = (int)Math.Round(sample.End_time.TotalSeconds, 0);

                        if (i == 0)
                        {
                            time.Add(t1);
                        }
                        if (i != this.samples.Count - 1)
                        {
                            time.Add(t2);
                        }

                        if (i == 0)
                        {
                            test_values.Add(getValueForTime(t1));
                        }

                        if (i != this.samples.Count - 1)
                        {
                            test_values.Add(getValueForTime(t2));
                        }
                    }
                    else
                    {
                        int t1 = (int)Math.Round(sample.Start_time.TotalSeconds, 0);
                        int t2 = (int)Math.Round(sample.End_time.TotalSeconds, 0);

                        for (int j = t1; j < t2; j += 5)
                        {
                            if (j == 0)
                            {
                                time.Add(j);
                            }
                            if (j != t2 - 1)
                            {
                                time.Add(j);
                            }

                            if (j == 0)
                            {
                                test_values.Add(getValueForTime(j));
                            }

                            if (j != t2 - 1)
                            {
                                test_values.Add(getValueForTime(j));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Funckija odkrije pripadajočo vrednost v profilu, za podano sekundo praznjenja.
        /// </summary>
        /// <param name="second">Vrednost sekunde, ki je izmerjena, v testu.</param>
        /// <returns></returns>
        public double getValueForTime(int second)
        {
            double value = 0;
            TimeSpan ts = new TimeSpan(0, 0, second);
            // FindLast means that at a shared boundary second the later sample is used.
            ProfileSample ps = this.samples.FindLast(p => (p.Start_time <= ts && p.End_time >= ts));
            if (ps.Value1 == ps.Value2)
            {
                return ps.Value1;
            }

            int t = second;
            int t1 = (int)Math.Round(ps.Start_time.TotalSeconds, 0);
            int t2 = (int)Math.Round(ps.End_time.TotalSeconds, 0);
            double v1 = ps.Value1;
            double v2 = ps.Value2;

            // Linear interpolation rounded to 2 decimals: a sample from 60 s to 120 s going from
            // 10 to 20 gives (90-60)*(20-10)/(120-60)+10 = 15 at second 90.
            value = Math.Round((((t - t1) * (v2 - v1)) / (t2 - t1)) + v1, 2);

            return value;

        }

    }
}
