using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DVBWin.Tests.App;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.Controls;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;

namespace DVBWin.Tests.Viewer
{
    internal static class ViewerFixtures
    {
        /// <summary>
        /// Today at 10:00. It is fixed for the run, so scans placed at T0 and its offsets compare.
        /// </summary>
        public static readonly DateTime T0 = DateTime.Today.AddHours(10);

        /// <summary>AppFixtures' settings, one module a cell.</summary>
        public static TestSettings Settings(int cells)
        {
            var s = AppFixtures.Settings(cells);
            s.Module_number = cells;
            return s;
        }

        /// <summary>AppFixtures' scan, numbered.</summary>
        public static TestBVR Scan(string number, DateTime time, params double[] volts)
        {
            var test = AppFixtures.Scan(time, volts);
            test.Scan_number = number;
            return test;
        }

        public static List<SampleBLU> Samples(int count)
        {
            var list = new List<SampleBLU>();
            for (int i = 0; i < count; i++)
            {
                // The samples are a minute apart from midnight, and each value steps with the
                // index. For i = 2 that gives 51.0, 1.02 and 2/3.
                var s = new SampleBLU(DateTime.Today.AddMinutes(i), 52.0 - 0.5 * i, 20, 0, 1.04 - 0.01 * i, 2.6, i / 3.0);
                s.Sample_id = i;
                list.Add(s);
            }
            return list;
        }

        /// <summary>Writes a .dvvb result: BLU samples and two BVR scans of three cells.</summary>
        public static void SaveResult(string path, List<SampleBLU> samples)
        {
            SaveResult(path, samples, Settings(3), Scan("0001", T0, 2.10, 1.85, 1.75), Scan("0002", T0.AddMinutes(10), 2.05, 1.80, 1.70));
        }

        public static void SaveResult(string path, List<SampleBLU> samples, TestSettings settings, params TestBVR[] scans)
        {
            // The other result kinds are saved empty. Mode "BVR" matches the TestBVR scans.
            DVVB.SaveResults(scans.ToList(), new List<TestIBAR>(), samples, new List<CurrentCharge>(), new List<VoltageCharge>(), new List<byte[]>(),
                new TestInfo { Battery_name = "Bank A" }, new TestSettings2 { Cell_voltage_monitoring_mode = "BVR" }, settings, path);
        }

        /// <summary>Opens a saved result as the start dialog's OtvoriFajl does, shows it and lets its UI tasks run.</summary>
        public static BATViewer Open(string path)
        {
            UseTestContext();
            BATViewer viewer;
            using (Stream fStream = System.IO.File.OpenRead(path))
            {
                fStream.Position = 0;
                viewer = new BATViewer(fStream, path);
            }
            viewer.Show();
            // Gives the load tasks queued on the PumpContext time to run.
            Pump(1500);
            return viewer;
        }

        /// <summary>Closes a viewer without its question to save.</summary>
        public static void Close(BATViewer viewer)
        {
            Set(viewer, "fileChanged", false);
            ResultsOf(viewer).updated = false;
            StopTimers(viewer);
            viewer.Dispose();
        }

        /// <summary>
        /// Stops the form's polling timers, which Dispose leaves running: left over, they would keep the thread pool busy
        /// with the instruments' calls in the tests that follow. (The form's own closing stops them too, but waits for
        /// a first tick of each, which a test may close before.)
        /// </summary>
        public static void StopTimers(Form form)
        {
            // Covers every System.Timers.Timer field, public or not. Fields still null are
            // skipped.
            foreach (var f in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.FieldType == typeof(System.Timers.Timer))
                    ((System.Timers.Timer)f.GetValue(form))?.Stop();
        }

        public static ToolStripControl Toolbar(BATViewer viewer)
        {
            return Field<ToolStripControl>(viewer, "toolStripControl1");
        }

        public static Results ResultsOf(BATViewer viewer)
        {
            return Field<Results>(viewer, "results");
        }

        public static TestSettings SettingsOf(BATViewer viewer)
        {
            return Field<TestSettings>(viewer, "testSettings");
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // Takes the first method that matches the name and the argument count. Overloads with
            // the same count are not told apart.
            var m = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(owner, args);
        }

        /// <summary>
        /// The UI tasks the viewer queues (TaskScheduler.FromCurrentSynchronizationContext) run on the test's thread
        /// when Pump runs: Mono's WindowsFormsSynchronizationContext sends every post to the thread that first used it,
        /// which under the test runner may be another test's thread, and a new control would install it again.
        /// </summary>
        public static void UseTestContext()
        {
            // AutoInstall is off before the context is set, so the viewer's new controls do not
            // replace the PumpContext.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(context = new PumpContext());
        }

        /// <summary>
        /// A single shared context. The last UseTestContext wins, and Pump drains only that one.
        /// </summary>
        private static PumpContext context;

        private class PumpContext : SynchronizationContext
        {
            private readonly Queue<KeyValuePair<SendOrPostCallback, object>> queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            /// <summary>
            /// Post only queues. Nothing runs until Pump calls Run on its own thread. Send is left
            /// to the base class, which runs the callback inline.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                lock (queue)
                    queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public override SynchronizationContext CreateCopy()
            {
                // Copies return this same instance, so work posted through a copy lands in the
                // queue that Run drains.
                return this;
            }

            public void Run()
            {
                while (true)
                {
                    KeyValuePair<SendOrPostCallback, object> item;
                    // The lock is held only to dequeue. Callbacks run outside it, so they can post
                    // more work, and the same Run picks that up.
                    lock (queue)
                    {
                        if (queue.Count == 0)
                            return;
                        item = queue.Dequeue();
                    }
                    item.Key(item.Value);
                }
            }
        }

        /// <summary>Runs the message loop and the UI tasks queued for it for a while.</summary>
        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        /// <summary>Runs the message loop and the UI tasks queued for it until the condition holds or the time is out.</summary>
        public static bool PumpUntil(Func<bool> done, int ms)
        {
            // Even after the time runs out, done is checked once more and its result is returned.
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (context != null)
                    context.Run();
                if (done())
                    return true;
                // Yields between rounds so work on other threads can post.
                Thread.Sleep(10);
            }
            return done();
        }

        public static T Field<T>(object owner, string name)
        {
            // Looks up the runtime type only. A private field declared on a base class is not
            // found, and then f is null.
            var f = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(owner);
        }
    }
}
