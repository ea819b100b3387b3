/*
 * Checks that an IBAR result written to a temp file and read back comes back unchanged: the same
 * string number, a single test with the same limits, reference and average values, and its cells
 * in the same order. The file name carries a fresh GUID, and a finally block deletes the file
 * whether the asserts pass or not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonLayer.IBAR.Result;
using Xunit;
using ZALRINIA.CommonLayer.IBAR.Enums;
using ZALRINIA.DAL.IBAR.FileIo;

namespace DVBWin.Tests.DAL
{
    public class IbarFileTests
    {
        // An IBAR result saved with FileIoManager.Save (protobuf-net) and opened with Open keeps every value the file holds.
        [Fact]
        public void IbarResultSavedAndOpenedKeepsItsValues()
        {
            // One string with one test of two cells. Every double differs from the others, so a
            // value read into the wrong field fails that field's own assert.
            var saved = new ResultModel
            {
                StringNo = 3,
                Tests = new List<StringTestModel>
                {
                    new StringTestModel
                    {
                        TestNo = 7,
                        Date = new DateTime(2024, 5, 6, 7, 8, 9),
                        TestMode = TestTypeEnum.ModeUR,
                        ResistanceWarningLimit = 1.25,
                        ResistanceEndLimit = 2.5,
                        ResistanceReferenceValue = 0.75,
                        VoltageReferenceValue = 2.125,
                        ResistanceAverageValue = 0.8,
                        VoltageAverageValue = 2.1,
                        CellResults = new List<CellResultmodel>
                        {
                            new CellResultmodel { CellNo = 1, VoltageValue = 2.11, ResistanceValue = 0.71 },
                            new CellResultmodel { CellNo = 2, VoltageValue = 2.09, ResistanceValue = 0.93 }
                        }
                    }
                }
            };
            // The "N" format writes the GUID as 32 hex digits without hyphens, which gives each
            // run its own file.
            string path = Path.Combine(Path.GetTempPath(), "dvbwin-ibar-" + Guid.NewGuid().ToString("N") + ".ibar");
            try
            {
                // Writing and reading use separate FileIoManager instances, so nothing kept in the
                // writing instance can carry over to the read.
                new FileIoManager().Save(saved, path);
                ResultModel opened = new FileIoManager().Open(path);

                Assert.Equal(3, opened.StringNo);
                // Assert.Single fails unless exactly one test came back, and returns that test for
                // the field checks below.
                StringTestModel test = Assert.Single(opened.Tests);
                StringTestModel expected = saved.Tests[0];
                Assert.Equal(expected.TestNo, test.TestNo);
                Assert.Equal(expected.Date, test.Date);
                Assert.Equal(expected.TestMode, test.TestMode);
                Assert.Equal(expected.ResistanceWarningLimit, test.ResistanceWarningLimit);
                Assert.Equal(expected.ResistanceEndLimit, test.ResistanceEndLimit);
                Assert.Equal(expected.ResistanceReferenceValue, test.ResistanceReferenceValue);
                Assert.Equal(expected.VoltageReferenceValue, test.VoltageReferenceValue);
                Assert.Equal(expected.ResistanceAverageValue, test.ResistanceAverageValue);
                Assert.Equal(expected.VoltageAverageValue, test.VoltageAverageValue);
                // ConvertAll keeps the list order, so these three asserts check both the cell
                // values and their order.
                Assert.Equal(new[] { 1, 2 }, test.CellResults.ConvertAll(c => c.CellNo));
                Assert.Equal(new[] { 2.11, 2.09 }, test.CellResults.ConvertAll(c => c.VoltageValue));
                Assert.Equal(new[] { 0.71, 0.93 }, test.CellResults.ConvertAll(c => c.ResistanceValue));
            }
            finally
            {
                // Runs even when an assert throws. File.Delete does not throw if Save never
                // created the file.
                File.Delete(path);
            }
        }
    }
}
