/*
 * Builds a result file of five BLU samples and two three-cell scans, opens it in the viewer,
 * clicks the viewer's report button, and checks what the Stimulsoft report in the one CRViewer
 * form renders. Each test gets its own viewer and report through OpenReport. Dispose disposes
 * every open CRViewer, closes the viewer and then removes the temporary folder, so no report form
 * is left over to break the next test's Assert.Single. Find walks the control tree depth first,
 * Click raises a button's protected OnClick by reflection, and Text joins the report's rendered
 * texts so Contains checks can search them. The collection attribute runs these tests one after
 * another with the other tests of the "App static results" collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DVBWin.Tests.Viewer;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using Xunit;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.TestPlan;
using DVBWin.Tests.App;

namespace DVBWin.Tests.Report
{
    /// <summary>The report of the result open in the viewer, opened from the viewer's toolbar.</summary>
    [Collection("App static results")]
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Holds result.dvvb for OpenReport; it is disposed only after the forms are closed.
        /// </summary>
        private readonly TempFolder temp = new TempFolder();

        private BATViewer viewer;

        public void Dispose()
        {
            CloseAll();
            temp.Dispose();
        }

        private void CloseAll()
        {
            // ToList copies the open report forms first, because disposing a form changes
            // Application.OpenForms, and changing a collection while enumerating it throws.
            foreach (CRViewer report in Application.OpenForms.OfType<CRViewer>().ToList())
                report.Dispose();
            if (viewer != null)
                ViewerFixtures.Close(viewer);
            // Clearing the field makes a second CloseAll harmless: the logo test calls it between
            // its two reports, and Dispose calls it again.
            viewer = null;
        }

        /// <summary>The viewer opened on a result of five BLU samples and two scans of three cells
        /// (2.10/1.85/1.75 V and 2.05/1.80/1.70 V, numbered as the viewer numbers its scans), then its toolbar's report button clicked.</summary>
        private CRViewer OpenReport(byte[] logo = null)
        {
            string path = temp.File("result.dvvb");
            var scan1 = ViewerFixtures.Scan("0001", ViewerFixtures.T0, 2.10, 1.85, 1.75);
            var scan2 = ViewerFixtures.Scan("0002", ViewerFixtures.T0.AddMinutes(10), 2.05, 1.80, 1.70);
            scan1.Ordinal_number = 1;
            scan2.Ordinal_number = 2;
            // Samples(5) and Settings(3) give five BLU samples and a three-cell setting, which
            // matches the three voltages of each scan.
            ViewerFixtures.SaveResult(path, ViewerFixtures.Samples(5), ViewerFixtures.Settings(3), scan1, scan2);
            viewer = ViewerFixtures.Open(path);
            // The logo is put on the viewer's report headers before the report button is clicked,
            // so the report built afterwards sees it; with null the headers have no logo of their
            // own.
            ViewerFixtures.Field<TestInfo>(viewer, "test_info").Report_headers.logo = logo;
            ViewerFixtures.Field<ToolStripButton>(ViewerFixtures.Toolbar(viewer), "btnReport").PerformClick();
            // Pump(200) gives the report form time to open before Assert.Single expects exactly
            // one CRViewer.
            ViewerFixtures.Pump(200);
            return Assert.Single(Application.OpenForms.OfType<CRViewer>());
        }

        /// <summary>
        /// A control that matches the type and, if a name is given, the name is returned before its
        /// own children are searched; null when nothing in the tree matches.
        /// </summary>
        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t && (name == null || c.Name == name))
                    return t;
                T inner = Find<T>(c, name);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// The StiReport is taken from the StiViewerControl found inside the CRViewer form.
        /// </summary>
        private static StiReport Report(CRViewer report) => Find<StiViewerControl>(report).Report;

        private static string Text(CRViewer report) => string.Join("\n", Report(report).GetRenderedTexts());

        /// <summary>
        /// OnClick is invoked directly because these dialogs are never shown, and PerformClick does
        /// nothing on a button that cannot be selected, for example one that is not visible.
        /// </summary>
        private static void Click(Button button) => typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });

        [Fact]
        public void The_report_shows_the_battery_data_cells_samples_the_comment_and_the_general_data_entered()
        {
            CRViewer report = OpenReport();
            // The dialog works on the report's own dataReport tables, so the station name
            // confirmed with OK can reach the rendered report.
            using (var general = new GeneralDataManual(report, ViewerFixtures.Field<System.Data.DataSet>(report, "dataReport").Tables["GeneralDataField"],
                ViewerFixtures.Field<System.Data.DataSet>(report, "dataReport").Tables["GeneralData"]))
            {
                Find<TextBox>(general, "StationName").Text = "Substation North";
                Click(Find<Button>(general, "btnOK"));
            }
            using (var comment = new ReportComment(report, ""))
            {
                Find<TextBox>(comment, "tbComment").Text = "Cells checked after the discharge";
                Click(Find<Button>(comment, "btnOK"));
            }
            string text = Text(report);

            Assert.Contains("Bank A", text);
            Assert.Contains("Substation North", text);
            Assert.Contains("Cells checked after the discharge", text);
            // Voltages are rendered with three decimals, so 2.10 V in the scan appears as 2.100.
            foreach (string volts in new[] { "2.100", "1.850", "1.750", "2.050", "1.800", "1.700" })
                Assert.Contains(volts, text);
            // of the discharge samples the report starts with the second and the last
            Assert.Contains("00:01:00", text);
            Assert.Contains("00:04:00", text);
            Assert.DoesNotContain("00:02:00", text);
            // Entering general data and a comment leaves the viewer's fileChanged flag set.
            Assert.True(ViewerFixtures.Field<bool>(viewer, "fileChanged"));
        }

        [Fact]
        public void Choosing_fewer_cells_shows_fewer_in_the_report()
        {
            CRViewer report = OpenReport();
            // SelectingTestResultsAdv edits the showing_cells list in place, so the same list
            // object is checked after OK.
            var cells = ViewerFixtures.Field<List<string>>(report, "cells");
            var showing = ViewerFixtures.Field<List<bool>>(report, "showing_cells");
            using (var select = new SelectingTestResultsAdv(cells, showing, report, SelectType.cells))
            {
                // Unchecking index 1 hides the second cell, which is 1.85 V in scan one and 1.80 V
                // in scan two, while 2.10 V and 1.75 V stay.
                Find<CheckedListBox>(select, "clbItems").SetItemChecked(1, false);
                Click(Find<Button>(select, "btnOK"));
            }
            string text = Text(report);

            Assert.Equal(new[] { true, false, true }, showing);
            Assert.Contains("2.100", text);
            Assert.Contains("1.750", text);
            Assert.DoesNotContain("1.850", text);
            Assert.DoesNotContain("1.800", text);

            // the numerical results taken out and put back
            var numerical = Find<CheckBox>(report, "cbNumericalResults");
            // Turning the numerical results off and on again must leave the cell voltages shown.
            numerical.Checked = false;
            numerical.Checked = true;
            Assert.Contains("2.100", Text(report));
        }

        [Fact]
        public void Without_a_logo_of_its_own_the_report_shows_the_program_logo_and_with_one_that_logo()
        {
            // 3×2 is the size of the test's own bitmap, so without a logo set, the single rendered
            // Logo image must have some other size.
            Image logo = Assert.Single(Report(OpenReport()).GetRenderedImages("Logo"));
            Assert.NotEqual(new Size(3, 2), logo.Size);
            // Closing everything leaves no CRViewer behind, so the second OpenReport can again
            // expect a single one.
            CloseAll();

            using (var bitmap = new Bitmap(3, 2))
            using (var stream = new MemoryStream())
            {
                // The bitmap is saved as PNG bytes, the byte array the report headers take as a
                // logo.
                bitmap.Save(stream, ImageFormat.Png);
                logo = Assert.Single(Report(OpenReport(stream.ToArray())).GetRenderedImages("Logo"));
            }
            Assert.Equal(new Size(3, 2), logo.Size);
        }
    }
}
