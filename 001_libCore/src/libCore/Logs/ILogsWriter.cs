namespace libCore.Logs
{
    using System;

    /// <summary>
    /// ExportFlag is a bit mask of LogStatus values that selects which levels a writer outputs.
    /// </summary>
    public interface ILogsWriter
    {
        void WriteLog(string message);
        void WriteLog(string message, LogStatus status);
        void SetFile(string file);
        string File { get; }
        bool Append { get; set; }
        /// <summary>
        /// Combine levels with OR, for example Error | Warning = 3.
        /// </summary>
        LogStatus ExportFlag { set; get; }

    }

    /// <summary>
    /// log level
    /// </summary>
    [Flags]
    public enum LogStatus
    {
        /// <summary>
        /// errors, must output,not easy to be shielded
        /// </summary>
        Error   = 0x1,
        /// <summary>
        /// warning,should be output,but you can with flexible shielding
        /// </summary>
        Warning = 0x2,
        /// <summary>
        /// the general information,should be allow the export,may also be masking
        /// </summary>
        Normal  = 0x4
    }
}
