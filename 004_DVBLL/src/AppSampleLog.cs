/*
 * Writes timestamped sample lines to a rolling text file through a log4net logger that is built in
 * code instead of from a config file. The static constructor runs InitiateLog, which creates the
 * logger, attaches the appender from CreateFileAppender and stores a wrapper in sampleLogger. The
 * Write methods then only add a prefix and pass the text on at Info level.
 */
using System.IO;
using log4net;
using log4net.Layout;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace ZALRINIA.BLL
{
    public static class AppSampleLog
    {
        /// <summary>
        /// Null until InitiateLog finishes; every Write method depends on it being set.
        /// </summary>
        private static ILog sampleLogger;

        static AppSampleLog()
        {
            InitiateLog();
        }

        public static void InitiateLog()
        {
            // The null check means that once the logger exists, later calls do nothing.
            if (sampleLogger == null)
            {
                Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();

                // This sets the threshold for the whole repository, not just for this logger.
                hierarchy.Threshold = Level.Debug;
                string loggerName = "AppSamples.txt";
                string fileName = "AppSamples.txt";

                Logger logger = hierarchy.LoggerFactory.CreateLogger(hierarchy, "LoggerAppSamples");
                logger.Hierarchy = hierarchy;
                logger.AddAppender(CreateFileAppender(loggerName, fileName));

                // Marks the repository as configured, so log4net treats it as set up without a
                // config file.
                logger.Repository.Configured = true;
                logger.Level = Level.Debug;

                sampleLogger = new LogImpl(logger);
            }
        }

        private static IAppender CreateFileAppender(string name, string fileName)
        {
            PatternLayout patternLayout = new PatternLayout();
            
                patternLayout.ConversionPattern = "%date: %message%newline";
           
            patternLayout.ActivateOptions();

            RollingFileAppender roller = new RollingFileAppender();
            roller.Name = name;
            roller.File = fileName;
            // With AppendToFile off, the file is emptied each time the appender starts. With zero
            // backups, a file that passes 10MB is truncated instead of being rolled to a copy.
            roller.AppendToFile = false;
            roller.MaxSizeRollBackups = 0;
            roller.RollingStyle = RollingFileAppender.RollingMode.Size;
            roller.MaximumFileSize = "10MB";
            roller.Layout = patternLayout;
            roller.LockingModel = new FileAppender.MinimalLock(); //resava problem locka fajla
            roller.StaticLogFileName = true;
            // This call is needed after the properties are set; the appender opens the file only
            // here.
            roller.ActivateOptions();
            return roller;
        }


        public static void WriteVoltageSample(string sample)
        {
            // Example: WriteVoltageSample("12.5") writes a line like '<date>: U:12.5'.
            sampleLogger.Info("U:"+sample);
        }
        public static void WriteCurrentSample(string sample)
        {
            sampleLogger.Info("I:" + sample);
        }

        public static void WriteCPCurrentSample(string sample)
        {
            sampleLogger.Info("CP:"+sample);
        }

        public static void Write(string value)
        {
            sampleLogger.Info(value);
        }
    }
}
