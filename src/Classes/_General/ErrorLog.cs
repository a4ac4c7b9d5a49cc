using System;
using System.Collections.Generic;
using System.IO;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// One logged error with the time it happened.
    /// </summary>
    public class ErrorLogItem
    {
        public DateTime Time { get; }
        public Exception Exception { get; }

        public ErrorLogItem(Exception exception)
        {
            Time = DateTime.Now;
            Exception = exception;
        }

        public override string ToString() => $"{Time:yyyy-MM-dd HH:mm:ss} {Exception}";
    }

    /// <summary>
    /// Keeps the errors of this run and appends each to ErrorLog.txt in the settings folder.
    /// Nothing here ever throws: it is used inside catch blocks and the crash handlers.
    /// </summary>
    public class ErrorLog
    {
        public static readonly ErrorLog Instance = new ErrorLog();

        private readonly object _lock = new object();

        private static string GetFolder() => App.Instance.GetPath(App.Pathes.AppData);

        private static string GetLogFileName() => Path.Combine(GetFolder(), "ErrorLog.txt");

        public static string GetErrorReportFileName() => Path.Combine(GetFolder(), "ErrorReport.txt");

        public void Add(ErrorLogItem item)
        {
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(GetFolder());
                    File.AppendAllText(GetLogFileName(), item + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the report file: program version, system, the given exception (may be null)
        /// and the log file's content.
        /// </summary>
        public static void WriteErrorReport(Exception exception)
        {
            try
            {
                lock (Instance._lock)
                {
                    Directory.CreateDirectory(GetFolder());
                    string log = File.Exists(GetLogFileName()) ? File.ReadAllText(GetLogFileName()) : "";
                    File.WriteAllText(GetErrorReportFileName(),
                        $"{App.cAppName} {System.Windows.Forms.Application.ProductVersion}, {Environment.OSVersion}, {DateTime.Now:yyyy-MM-dd HH:mm:ss}{Environment.NewLine}" +
                        (exception == null ? "" : exception + Environment.NewLine) + Environment.NewLine + log);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
