/*
 * Checks the language list the settings offer and the text lines AppSampleLog writes to
 * AppSamples.txt. The log test copies the needed assemblies into a temporary folder. It then runs
 * the logging calls in a separate AppDomain whose base is that folder, reads the file after
 * unloading the domain, and finally deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZALRINIA.BLL;
using ZALRINIA.BLL.Postavke;

namespace DVBWin.Tests.BLL
{
    public class SettingsAndLogTests
    {
        // The languages the settings offer, English first as the default, ordered by name.
        [Fact]
        public void ImplementedLanguagesOrderedByName()
        {
            var languages = KultureIJezici.sviImplementiraniJezici();

            // English is the entry with an empty culture code.
            Assert.Equal(new[] { "", "fr", "de-DE", "es" }, languages.Select(l => l.KodJezika).ToArray());
            Assert.Equal(new[] { "English", "French", "German", "Spanish" }, languages.Select(l => l.NazivJezika).ToArray());
        }

        // AppSampleLog writes AppSamples.txt through log4net beside the program. The program's folder is
        // stood in for by a temp folder holding the assemblies the log needs.
        [Fact]
        public void AppSampleLogWritesItsFile()
        {
            // A GUID makes the folder unique, so parallel or leftover runs never share a file.
            string folder = Path.Combine(Path.GetTempPath(), "dvbwin-samplelog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The new domain loads assemblies from its own base, so it needs the logger,
                // log4net and this test assembly, which holds SampleLogRun.
                foreach (string name in new[] { "ZALRINIA.BLL.dll", "log4net.dll", typeof(SampleLogRun).Assembly.GetName().Name + ".dll" })
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(folder, name));

                // Setting ApplicationBase to the temporary folder makes it the domain's base
                // directory, which is where the log file is expected.
                AppDomain program = AppDomain.CreateDomain("AppSampleLog", null, new AppDomainSetup { ApplicationBase = folder });
                try
                {
                    // DoCallBack runs the static delegate inside the other domain, so all logging
                    // happens there.
                    program.DoCallBack(SampleLogRun.Write);
                }
                finally
                {
                    // This is in finally so the domain is unloaded even when the write throws, and
                    // before the file is read.
                    AppDomain.Unload(program);
                }

                string[] lines = File.ReadAllLines(Path.Combine(folder, "AppSamples.txt"));
                // Each line is compared from after its first ": ". The samples come out with U:,
                // I: and CP: prefixes, the plain Write line unchanged, all in call order.
                Assert.Equal(new[] { "U:12.5", "I:3.1", "CP:0.4", "Time warn 5" }, lines.Select(l => l.Substring(l.IndexOf(": ") + 2)).ToArray());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>
    /// Runs inside the separate domain. A static method keeps the callback free of any instance
    /// that would have to cross domains.
    /// </summary>
    internal static class SampleLogRun
    {
        public static void Write()
        {
            AppSampleLog.WriteVoltageSample("12.5");
            AppSampleLog.WriteCurrentSample("3.1");
            AppSampleLog.WriteCPCurrentSample("0.4");
            AppSampleLog.Write("Time warn 5");
        }
    }
}
