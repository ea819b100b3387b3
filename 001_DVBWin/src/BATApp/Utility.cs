/*
 * Records exceptions through one log4net logger created for the Utility type, choosing the level
 * from Severity.
 */
using System;
using log4net;

namespace ZALRINIA.Aplikacija.BATApp
{
    public enum Severity
    {
        Info,
        Warning,
        Error
    }

    public static class Utility
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Utility));

        /// <summary>
        /// Writes an exception into the application's log; logging never throws.
        /// </summary>
        public static void TryLog(Exception ex, Severity severity)
        {
            try
            {
                // Error and any other Severity value go to Error; a null ex fails on ex.Message
                // inside the try and is dropped unlogged.
                switch (severity)
                {
                    case Severity.Info: log.Info(ex.Message, ex); break;
                    case Severity.Warning: log.Warn(ex.Message, ex); break;
                    default: log.Error(ex.Message, ex); break;
                }
            }
            catch
            {
            }
        }
    }
}
