/*
 * Checks the text MonitoringLogger produces for its status entries and how entries are pruned.
 * Entries are added through the constructors or AddNewLog and read back through ReadLogger as text
 * lines.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZALRINIA.CommonLayer.ResultExport.BVR;

namespace DVBWin.Tests.CommonLayer
{
    public class MonitoringLoggerTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 15, 30);

        [Fact]
        public void Monitoring_statuses_are_logged_with_time_module_and_scan_and_read_back()
        {
            // A sample rate of 90 seconds is shown as "00:01:30".
            var start = new MonitoringLogger(T0, logType.Started, 90);
            var logger = new MonitoringLogger();
            logger.AddNewLog(logType.NegCableDisconnected, T0, 7, 12);

            Assert.Equal("10:15:30\tMonitoring started, sample rate 00:01:30", start.ReadLogger()[0]);
            Assert.Equal("10:15:30\tBVS module 7: check the negative cable [Scan12]", logger.ReadLogger()[0]);
        }

        [Fact]
        public void Unresponsive_modules_are_logged_one_per_cell_until_they_answer_again()
        {
            // Three entries come back, one per module, with module 2 at index 1.
            var logger = new MonitoringLogger(T0, 3, 4);
            Assert.Equal(3, logger._logs.Count);
            Assert.Contains("BVS module 2 not responding", logger.ReadLogger()[1]);

            // Module 2 answers again, the third cell is inactive, and null responses are removed.
            // Only module 1's entry is left.
            logger.Module_responsive(2);
            logger.DeleteInactiveCellsFromLog(new List<bool> { true, true, false });
            logger.DeleteNullResponses();

            Assert.Single(logger._logs);
            Assert.Contains("BVS module 1 not responding", logger.ReadLogger()[0]);
        }

        [Fact]
        public void Disconnected_cables_are_logged_only_past_the_cell_where_communication_broke()
        {
            var cells = new List<CellBVR>();
            for (int i = 1; i <= 4; i++)
            {
                // Cell 1's positive cable and cell 4's negative cable are disconnected.
                cells.Add(new CellBVR(i) { Connected_pos_terminal = i != 1, Connected_neg_terminal = i != 4 });
            }

            // Communication broke at cells[1], which is cell 2. So cell 1's loose positive cable
            // is not logged, while module 2's error and cell 4's negative cable are.
            var logger = new MonitoringLogger(T0, 5, cells, cells[1], 1);
            var lines = logger.ReadLogger();

            Assert.Equal(2, lines.Count);
            Assert.Contains("BVS module 2: communication error", lines[0]);
            Assert.Contains("BVS module 4: check the negative cable", lines[1]);
        }
    }
}
