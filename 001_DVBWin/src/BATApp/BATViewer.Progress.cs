using System;
using System.IO;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.Resume;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// Progress of a BLU file import, the refresh and periodic save after it, and the time axis unit.
    /// </summary>
    public partial class BATViewer : Form
    {
        private System.Windows.Forms.Timer _timer_Plot;
        private System.Windows.Forms.Timer _timer_Save;

        /// <summary>
        /// Redraws the discharge graph once the imported samples are in.
        /// </summary>
        private System.Windows.Forms.Timer timer_Plot
        {
            get
            {
                // Created lazily on first use, so the Tick handler is attached exactly once.
                if (_timer_Plot == null)
                {
                    // 500 ms delay; the tick stops the timer, so each Start gives one redraw.
                    _timer_Plot = new System.Windows.Forms.Timer() { Interval = 500 };
                    _timer_Plot.Tick += new EventHandler(timer_Plot_Tick);
                }
                return _timer_Plot;
            }
        }

        /// <summary>
        /// Saves the imported result periodically into the autosave file.
        /// </summary>
        private System.Windows.Forms.Timer timer_Save
        {
            get
            {
                if (_timer_Save == null)
                {
                    // 60000 ms, one autosave per minute while running.
                    _timer_Save = new System.Windows.Forms.Timer() { Interval = 60000 };
                    _timer_Save.Tick += new EventHandler(timer_Save_Tick);
                }
                return _timer_Save;
            }
        }

        /// <summary>
        /// Shows or hides the progress panel with a text.
        /// </summary>
        private void _form_setProgressBar(bool visible, string text)
        {
            _form_setProgressBar(visible, text, 0, 100);
        }

        /// <summary>
        /// Shows the progress panel with a text and the progress of one step, the step taking the given part (divider) of 100.
        /// </summary>
        private void _form_setProgressBar(bool visible, string text, int progress, int divider)
        {
            panelReport.BringToFront();
            panelReport.Visible = visible;
            lblPanelReport.Text = text;
            progressBarX1.ProgressType = DevComponents.DotNetBar.eProgressItemType.Standard;
            progressBarX1.Maximum = 100;
            // The step's progress is scaled by its share and clamped to 0..100; progress 50 with
            // divider 40 gives 20. Integer division truncates, so 3 * 40 / 100 gives 1.
            progressBarX1.Value = Math.Max(0, Math.Min(100, progress * divider / 100));
        }

        /// <summary>
        /// Ends the progress of an import: { progress, progress bar visible, capacity of the test, time divider of the
        /// test's unit }; the graph's axes are fitted to the imported samples.
        /// </summary>
        private void _form_setProgressBar(bool visible, object[] values)
        {
            // values[0] is the progress and values[1] the visibility for this call; the next line
            // then sets the panel's final visibility from the parameter.
            _form_setProgressBar((bool)values[1], "", (int)values[0], 100);
            panelReport.Visible = visible;
            bluPanel1.setDefaultAxes();
        }

        /// <summary>
        /// Seconds in one unit of the test's time axis: TestSettings.Test_unit 0 seconds, 1 minutes, 2 hours.
        /// </summary>
        internal static int timeDivider(int unit)
        {
            // Any other unit falls back to 1, seconds; unit 2 turns 7200 seconds into 2 units.
            switch (unit)
            {
                case 1:
                    return 60;
                case 2:
                    return 3600;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Marks the result as changed since it was opened, so that closing asks to save it.
        /// </summary>
        private void MarkActionTaken()
        {
            fileChanged = true;
            results.updated = true;
        }

        private void timer_Plot_Tick(object sender, EventArgs e)
        {
            // Stopped first so the redraw runs once, not every 500 ms.
            timer_Plot.Stop();
            bluPanel1.LoadPlotData();
        }

        private void timer_Save_Tick(object sender, EventArgs e)
        {
            // Overwrites the same autosave file on every tick.
            toolStripControl1.fileOverwrite(TempFile.TempPathFile);
        }
    }
}
