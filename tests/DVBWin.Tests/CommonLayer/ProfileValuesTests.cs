/*
 * Exercises ProfileValues, which holds a discharge profile as a list of steps, each with a start
 * time, an end time, a start value and an end value. The tests check that steps are validated and
 * merged as they are added, and that the steps can be shown as a table in the unit of the
 * discharge type. They also cover sending the steps to the BLU as time and value lists and
 * building the input labels for the next step.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZALRINIA.CommonLayer.ResultExport;
using ZALRINIA.CommonLayer.ResultExport.ProfileValues;

namespace DVBWin.Tests.CommonLayer
{
    public class ProfileValuesTests
    {
        /// <summary>
        /// Builds a step from whole seconds; v1 is the value at the start time and v2 the value at
        /// the end time.
        /// </summary>
        private static ProfileSample Step(int fromS, int toS, double v1, double v2)
        {
            return new ProfileSample(TimeSpan.FromSeconds(fromS), TimeSpan.FromSeconds(toS), v1, v2);
        }

        [Fact]
        public void A_load_profile_is_tabled_in_the_unit_of_its_discharge_type_and_sent_to_the_BLU_as_points()
        {
            var profile = new ProfileValues();
            profile.AddNewSample(Step(0, 60, 20, 20));
            profile.AddNewSample(Step(60, 80, 20, 30));

            // Discharge type 2 puts the values in kW. Column 2 of row 1 is the second step's end,
            // 80 s, written as hh:mm:ss.
            var table = profile.getProfileTable(new TestSettings { Discharge_type = 2 });
            Assert.Equal("Start value [kW]", table.Columns[3].ColumnName);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("00:01:20", table.Rows[1][2]);

            List<double> time, values;
            // The constant step gives its two points at 0 and 60 s. The ramp from 20 to 30 over 20
            // s is cut into 5 s points, so 65 s gets 20 + 10·5/20 = 22.5, and so on up to 75 s,
            // with no point at 80 s.
            profile.getListForBLU(out time, out values);
            Assert.Equal(new double[] { 0, 60, 60, 65, 70, 75 }, time);
            Assert.Equal(new double[] { 20, 20, 20, 22.5, 25, 27.5 }, values);
        }

        [Fact]
        public void Steps_shorter_than_five_seconds_or_ending_before_they_start_are_refused()
        {
            var profile = new ProfileValues();

            // Both refusals come back as message strings and neither step is stored. The first
            // fails because 30 s is before 60 s, the second because 4 s is under the 5 s minimum.
            Assert.Equal("Time t2 must be higher than t1!", profile.AddNewSample(Step(60, 30, 1, 1)));
            Assert.Equal("Min time interval is 5 s!", profile.AddNewSample(Step(0, 4, 1, 1)));
            Assert.Empty(profile.samples);
        }

        [Fact]
        public void A_constant_step_at_the_same_value_extends_the_previous_one()
        {
            var profile = new ProfileValues();
            profile.AddNewSample(Step(0, 60, 10, 10));
            // This step has the same constant value 10 as the last one, so it stretches that step
            // to 120 s. The step at 12 that follows starts a new sample, which leaves two.
            profile.AddNewSample(Step(60, 120, 10, 10));
            profile.AddNewSample(Step(120, 180, 12, 12));

            Assert.Equal(2, profile.samples.Count);
            Assert.Equal(TimeSpan.FromSeconds(120), profile.samples[0].End_time);
        }

        [Fact]
        public void Labels_for_the_next_step_name_its_times_and_the_quantity_of_the_discharge_type()
        {
            var profile = new ProfileValues();
            profile.AddNewSample(Step(0, 60, 10, 10));
            string t1, t2, v1, v2;

            // Discharge type 3 names the value fields after resistance.
            profile.getNewSampleLabels(new TestSettings { Discharge_type = 3 }, out t1, out t2, out v1, out v2);

            Assert.Equal("Time t2:", t1);
            Assert.Equal("Resistance (R3):", v2);
        }
    }
}
