/*
 * Checks a stream of measured string voltages, one call per reading, against the configured
 * minimum voltage in TestSettings. Counters and flags in the instance carry state between calls:
 * they detect when a battery is connected and when its voltage has settled. At the first stable
 * reading after a connection, the configured minimum is checked against that voltage. If it does
 * not fit, a new string end voltage is picked from a band table, the cell and string limits in
 * TestSettings are rewritten in place, and the call returns false.
 */
using System;
using ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace ZALRINIA.Aplikacija.BATApp
{
    public class EndLimitsSetter
    {
        /// <summary>
        /// End voltage picked by SetNewEndVoltage; stays 0 until a reading falls in one of its
        /// bands.
        /// </summary>
        private double newStringEndVoltage;
        private bool batteryWasDisconnected;
        private bool measuredVoltageIsStable;
        /// <summary>
        /// Readings at or above 0.5 V, counted until four zero readings reset the count.
        /// </summary>
        private int counterOfNonZeroVoltageValues;
        private int counterOfZeroVoltageValues;

        public EndLimitsSetter()
        {
        }

        public bool IsEndVoltageLimitCorrect(double measuredVoltage, bool firstReadVoltage, TestSettings testSettings)
        {
            if (measuredVoltage < 0.5)
            {  
                // A zero-count of four marks a disconnect and clears stability, so the limit check
                // waits for four new non-zero readings.
                counterOfZeroVoltageValues++;
                if (counterOfZeroVoltageValues >= 4)
                {
                    batteryWasDisconnected = true;
                    counterOfNonZeroVoltageValues = 0;
                    measuredVoltageIsStable = false;
                }
            }
            else
            {
                // The flag, once set, stays until IsEndVoltageCorrectlySet clears it. A non-zero
                // first reading also counts as a connection, so a battery already attached at
                // start is checked.
                if (batteryWasDisconnected == false)
                    batteryWasDisconnected = firstReadVoltage ? true : false;

                counterOfNonZeroVoltageValues++;

                if (counterOfNonZeroVoltageValues >= 4)
                {
                    measuredVoltageIsStable = true;
                    counterOfZeroVoltageValues = 0;
                }
            }
            // Evaluated on every reading, but the real check runs only when both flags are set.
            return IsEndVoltageCorrectlySet(testSettings, measuredVoltage);
        }//kraj metode IsEndVoltageLimitCorrect

        private bool IsEndVoltageCorrectlySet(TestSettings testSettings, double measuredVoltage)
        {
            if (batteryWasDisconnected==true && measuredVoltageIsStable==true)
            {
                // Clearing here makes the check run once per connection.
                batteryWasDisconnected = false;
                double systemEndvoltage = testSettings.Min_voltage;
                
                // The limit fits only if it is below the measured voltage and at least 75% of it.
                // Example: measured 50, Min_voltage 30 gives 30 < 37.5, so the limits are
                // rewritten.
                if (!((measuredVoltage > systemEndvoltage) && (systemEndvoltage >= 75.0/100.0 * measuredVoltage)))
                {//što se dogodilo kad nije true
                    SetNewEndVoltage(measuredVoltage);
                    SetNewLimits(measuredVoltage, testSettings);
                    return false;
                }
            }
            return true;
        }//kraj metode IsEndVoltageCorrectlySet
    
        private void SetNewEndVoltage(double measuredVoltage)
        {
            // Maps the measured voltage to a lower end voltage by band; 50 falls in (42, 56.4] and
            // gives 42. Readings outside 0 to 500 leave the previous value.
            if (measuredVoltage >= 0 && measuredVoltage <= 10.5)
            {
                newStringEndVoltage = 5.25;
            }
            else if (measuredVoltage > 10.5 && measuredVoltage <= 21)
            {
                newStringEndVoltage = 10.5;
            }
            else if (measuredVoltage > 21 && measuredVoltage <= 42)
            {
                newStringEndVoltage = 21;
            }
            else if (measuredVoltage > 42 && measuredVoltage <= 56.4)
            {
                newStringEndVoltage = 42;
            }
            else if (measuredVoltage > 56.4 && measuredVoltage <= 96.25)
            {
                newStringEndVoltage = 52.5;
            }
            else if (measuredVoltage > 96.25 && measuredVoltage <= 129.3)
            {
                newStringEndVoltage = 96.25;
            }
            else if (measuredVoltage > 129.3 && measuredVoltage <= 192.5)
            {
                newStringEndVoltage = 105;
            }
            else if (measuredVoltage > 192.5 && measuredVoltage <= 258.5)
            {
                newStringEndVoltage = 192.5;
            }
            else if (measuredVoltage > 258.5 && measuredVoltage <= 301)
            {
                newStringEndVoltage = 210;
            }
            else if (measuredVoltage > 301 && measuredVoltage <= 357)
            {
                newStringEndVoltage = 301;
            }
            else if (measuredVoltage > 357 && measuredVoltage <= 410)
            {
                newStringEndVoltage = 357;
            }
            else if (measuredVoltage > 410 && measuredVoltage <= 500)
            {
                newStringEndVoltage = 410;
            }
        }

        private void SetNewLimits(double measuredVoltage, TestSettings testSettings)
        {
            double nominalCellVoltage = 2.00;
            testSettings.Cell_voltage = nominalCellVoltage;
            this.SetNewCellLimits(nominalCellVoltage, testSettings);

            // Cell_min is set by SetNewCellLimits first. Example: 42 / 1.75 = 24 cells, and
            // String_warn = round(1.85 * 24, 2) = 44.4.
            testSettings.Cell_number = Math.Round(this.newStringEndVoltage / testSettings.Cell_min);
            testSettings.String_min = this.newStringEndVoltage;
            testSettings.String_warn = Math.Round(testSettings.Cell_warn * testSettings.Cell_number, 2);
        }

        private void SetNewCellLimits(double nominalCellVoltage, TestSettings testSettings)
        {
            // 2.00 formats as "2", so only the "2" case is reached from SetNewLimits.
            switch (nominalCellVoltage.ToString())
            {
                case "1.2":
                    testSettings.Cell_warn = 1.08;
                    testSettings.Cell_min = 1.05;
                    testSettings.Cell_max = 1.86;
                    break;
                case "2":
                    testSettings.Cell_warn = 1.85;
                    testSettings.Cell_min = 1.75;
                    testSettings.Cell_max = 2.40;
                    break;
                case "6":
                    testSettings.Cell_warn = 5.55;
                    testSettings.Cell_min = 5.25;
                    testSettings.Cell_max = 7.20;
                    break;
                case "12":
                    testSettings.Cell_warn = 11.10;
                    testSettings.Cell_min = 10.50;
                    testSettings.Cell_max = 14.40;
                    break;
                case "24":
                    testSettings.Cell_warn = 22.10;
                    testSettings.Cell_min = 21.00;
                    testSettings.Cell_max = 28.80;
                    break;
                default:
                    break;
            }
        }
    }//kraj klase EndLimitsSetter
}
