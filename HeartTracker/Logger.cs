/*
 * Writes messages through one shared log4net logger, each prefixed with a source tag and a colon,
 * with "HeartTracker" as the default tag; LogFile reports the file path of the first appender it
 * finds, or null.
 */
using System;
using System.Reflection;
using System.IO;
using log4net;
using log4net.Core;
using log4net.Appender;
using log4net.Repository.Hierarchy;

namespace HeartTracker
{
    public class Logger
    {
        /// <summary>
        /// The logger is named after the declaring type, Logger, found by reflection.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void LogInfo(string message)
        {
            log.Info("HeartTracker:" + message);
        }
        
        public static void LogError(string message)
        {
            log.Error("HeartTracker:" + message);
        }

        public static void LogInfo(string source, string message)
        {
            log.Info(source + ":" + message);
        }

        public static void LogError(string source, string message)
        {
            log.Error(source + ":" + message);
        }

        public static string LogFile(string name)
        {
            string file = null;
            try
            {
                // With no loggers or no appenders, file stays null and null is returned.
                if (LogManager.GetCurrentLoggers().Length > 0)
                {
                    ILogger logger = LogManager.GetCurrentLoggers()[0].Logger;
                    if (logger.Repository.GetAppenders().Length > 0)
                    {
                        IAppender appender = logger.Repository.GetAppenders()[0];
                        // If the first appender is not a FileAppender, the cast gives null and
                        // reading File throws; the catch logs this and null is returned.
                        file = (appender as FileAppender).File;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("HeartTracker:LogFile thrown exception " + e.Message);
            }

            return file;
        }
    }
}
