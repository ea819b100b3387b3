using System;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    /// <summary>
    /// The viewer's BVS monitoring panel: start and stop of the BVS test, its status log, the last scan and the remaining time.
    /// </summary>
    public class BVSScanPanel : UserControl
    {
        private BATViewer mainForm;

        /// <summary>
        /// Set when the test was stopped by the user or by the viewer (not by a lost link).
        /// </summary>
        public bool manualStop = false;

        /// <summary>
        /// The cell (module) whose limit stopped the test, 0 when none did.
        /// </summary>
        public int cellStop = 0;

        private GroupBox gbBVSScan;
        internal Button btnStart;
        internal Button btnStop;
        internal Label lblLastScan;
        internal Label lblRemainingTime;
        internal ListBox lbStatus;

        public BVSScanPanel()
        {
            InitializeComponent();
        }

        public void setParent(Form parent)
        {
            mainForm = parent as BATViewer;
        }

        /// <summary>
        /// Starts the BVS monitoring timer of the viewer.
        /// </summary>
        public void _performStart()
        {
            // The flags of the previous run are cleared before the timer starts, so an old stop
            // reason cannot be logged for this run.
            manualStop = false;
            cellStop = 0;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            ((BATViewer)FindForm())._setTimerState(TimerType.bvs_test, TimerState.start);
        }

        /// <summary>
        /// Stops the BVS monitoring and the test on the BVS, logs the stop and shows the panel as stopped.
        /// </summary>
        public void _performStop()
        {
            // The timer is stopped before the BVS test. cellStop is logged as the stop value; it
            // is 0 unless a cell limit set it after the last start.
            mainForm._setTimerState(TimerType.bvs_test, TimerState.stop);
            mainForm.BVS_stop();
            _Log_MonitoringCommand(logType.Stopped, cellStop);
            // The argument is not used; only the buttons and the remaining time are reset.
            _form_BVSStopped(mainForm);
        }

        public void _form_BVSStopped(Form parent)
        {
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            lblRemainingTime.Text = "";
        }

        public void _updateStatus(string status)
        {
            // The newest status goes to index 0. The list is never trimmed here.
            lbStatus.Items.Insert(0, status);
        }

        public void _updateLastScan(string scan, DateTime time)
        {
            // "G" is the short date and long time of the current culture.
            lblLastScan.Text = scan + "   " + time.ToString("G");
        }

        public void _form_BVSRemainingTime(TimeSpan remaining)
        {
            // hh is the hours part only, so days are dropped: 1.02:03:04 shows "02:03:04".
            lblRemainingTime.Text = remaining.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Writes a monitoring command (started, not responding, ...) into the result's statuses and the status log.
        /// </summary>
        public void _Log_MonitoringCommand(logType type, int value)
        {
            // A fresh logger per call means only this one entry reaches the results and the status
            // list.
            MonitoringLogger logger = new MonitoringLogger();
            logger.AddNewLog(type, DateTime.Now, value, -1);
            mainForm.results.AddNewMonitoringStatuses(logger._logs);
            foreach (string s in logger.ReadLogger())
                _updateStatus(s);
        }

        /// <summary>
        /// While the scan settings are being changed the test stands stopped.
        /// </summary>
        public void _form_ScanSettingsOpening()
        {
            // Nothing here enables the buttons again; _performStart or _form_BVSStopped sets them.
            btnStart.Enabled = false;
            btnStop.Enabled = false;
        }

        /// <summary>
        /// Lets the cell tabs' charts take clicks (cell trend) or not while a scan is running.
        /// </summary>
        public void _enable_ChartClicks(bool enable)
        {
            // Only TabCellMeasurements placed directly on a tab page are reached. Deeper nested
            // ones are skipped.
            foreach (TabPage tp in mainForm.tbMain.TabPages)
                foreach (Control c in tp.Controls)
                    if (c is TabCellMeasurements)
                        ((TabCellMeasurements)c).disableChartEventsDurringTest(enable);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            _performStart();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // This is set before _performStop, so code reacting to the stop can tell a user stop
            // from a lost link.
            manualStop = true;
            _performStop();
        }

        private void InitializeComponent()
        {
            gbBVSScan = new GroupBox();
            btnStart = new Button();
            btnStop = new Button();
            lblLastScan = new Label();
            lblRemainingTime = new Label();
            lbStatus = new ListBox();
            gbBVSScan.SuspendLayout();
            SuspendLayout();

            btnStart.Location = new Point(8, 20);
            btnStart.Size = new Size(90, 28);
            btnStart.Name = "btnStart";
            btnStart.Text = "Start";
            btnStart.Click += new EventHandler(btnStart_Click);
            btnStop.Location = new Point(104, 20);
            btnStop.Size = new Size(90, 28);
            btnStop.Name = "btnStop";
            btnStop.Text = "Stop";
            btnStop.Enabled = false;
            btnStop.Click += new EventHandler(btnStop_Click);
            lblLastScan.Location = new Point(8, 54);
            lblLastScan.Size = new Size(220, 18);
            lblLastScan.Name = "lblLastScan";
            lblRemainingTime.Location = new Point(8, 74);
            lblRemainingTime.Size = new Size(220, 18);
            lblRemainingTime.Name = "lblRemainingTime";
            lbStatus.Location = new Point(8, 96);
            lbStatus.Size = new Size(220, 80);
            lbStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbStatus.Name = "lbStatus";

            gbBVSScan.Dock = DockStyle.Fill;
            gbBVSScan.Text = "BVS";
            gbBVSScan.Name = "gbBVSScan";
            gbBVSScan.Controls.Add(btnStart);
            gbBVSScan.Controls.Add(btnStop);
            gbBVSScan.Controls.Add(lblLastScan);
            gbBVSScan.Controls.Add(lblRemainingTime);
            gbBVSScan.Controls.Add(lbStatus);

            Controls.Add(gbBVSScan);
            Name = "BVSScanPanel";
            Size = new Size(240, 185);
            gbBVSScan.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
