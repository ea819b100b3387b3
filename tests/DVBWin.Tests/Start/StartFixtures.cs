using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZALRINIA.Aplikacija;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL.Uredjaji.Demo;

namespace DVBWin.Tests.Start
{
    /// <summary>
    /// These tests share Application.OpenForms, the static TempFile path and the saved settings, so
    /// they run one at a time.
    /// </summary>
    [CollectionDefinition("Start forms", DisableParallelization = true)]
    public class StartFormsCollection { }

    /// <summary>
    /// The forms' UI tasks (TaskScheduler.FromCurrentSynchronizationContext, await) posted to this test's thread.
    /// Mono's WindowsFormsSynchronizationContext posts to the thread that first used it, which under xunit may be
    /// another test's thread that nobody pumps.
    /// </summary>
    internal class ThisThreadContext : SynchronizationContext
    {
        private readonly Control target = new Control();

        public ThisThreadContext()
        {
            // The handle is made on the constructing thread. All BeginInvoke and Invoke calls
            // through it then run on that thread.
            target.CreateControl();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            // The callback runs only when this thread pumps messages, as PumpUntil does.
            target.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            target.Invoke(d, state);
        }

        public override SynchronizationContext CreateCopy()
        {
            // Copies post to the same thread too.
            return this;
        }
    }

    /// <summary>Reaching the forms' handlers and fields as the program's clicks reach them.</summary>
    internal static class StartFixtures
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object owner, string name)
        {
            // The flags reach private and static fields. A wrong name fails with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, All).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            // A Type passed as the owner means a static field of that type.
            Type type = owner as Type ?? owner.GetType();
            type.GetField(name, All).SetValue(owner is Type ? null : owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // The first method with the given name and argument count is used. Overloads that have
            // the same count are not told apart.
            return owner.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(owner, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>Runs the message loop (and the UI tasks queued on it) until the condition holds or the time is out.</summary>
        public static bool PumpUntil(Func<bool> done, int ms)
        {
            // Messages are pumped before each check. One last check is made after the time is out.
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>Disposes a form with its polling timers stopped.</summary>
        public static void Close(Form form)
        {
            DVBWin.Tests.Viewer.ViewerFixtures.StopTimers(form);
            form.Dispose();
        }

        /// <summary>Answers the next dialog of type T that the code opens with ShowDialog, as a user would (once it is ready).</summary>
        public static void Answer<T>(Action<T> answer, Func<T, bool> ready = null) where T : Form
        {
            // A WinForms timer ticks inside the modal loop of ShowDialog, so Answer must be called
            // before the code that opens the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (ready == null || ready(f)));
                if (dialog == null)
                    return;
                // Stopped and disposed first, so the dialog is answered only once.
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        public static GlavniForm MainWindow()
        {
            // This stops the first control made from replacing the context installed on the next
            // line.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThisThreadContext());
            var main = new GlavniForm();
            main.Show();
            return main;
        }

        public static BLU200Ademo DemoBlu()
        {
            var blu = Uredjaj.getDemoVersion().OfType<BLU200Ademo>().Single();
            blu.OtvoriDemoKomunikaciju();
            return blu;
        }

        public static BVSdemo DemoBvs()
        {
            var bvs = Uredjaj.getDemoVersion().OfType<BVSdemo>().Single();
            bvs.OtvoriDemoKomunikaciju();
            return bvs;
        }

        public static BVR20demo DemoBvr(string type = "BVR20")
        {
            var bvr = new BVR20demo(new DeviceInfo(type, "1.07", "DEMOver", "", "", ""));
            bvr.OtvoriDemoKomunikaciju();
            return bvr;
        }
    }
}
