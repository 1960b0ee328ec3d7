/*
 * Writes timestamped log lines to a text file, filtered by a level mask. Each WriteLog call checks
 * the message level against ExportFlag, then opens the file, writes one tab-separated line and
 * closes it, so no handle stays open between calls. The one-argument overload logs at Normal
 * level.
 */
namespace libCore.Logs
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class LogTxtWriter : ILogsWriter
    {
        private string file;
        private bool append;
        public bool Append
        {
            get { return append; }
            set { append = value; }
        }

        public LogStatus ExportFlag
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Defaults to Error only, so Normal and Warning messages are dropped unless a constructor
        /// or ExportFlag adds them.
        /// </summary>
        private LogStatus _status = LogStatus.Error;

        public LogTxtWriter(string file)
        {
            this.file = file;
        }

        public LogTxtWriter(string file,bool append)
        {
            this.file = file;
            this.append = append;
        }
        public LogTxtWriter(string file, LogStatus exportFlag)
        {
            this.file = file;
            this._status = exportFlag;
        }
        public LogTxtWriter(string file,bool append, LogStatus exportFlag) {
            this.file = file;
            this.append = append;
            this._status = exportFlag;
        }

        #region ILogsWriter Members

        public void WriteLog(string message)
        {
            WriteLog(message, LogStatus.Normal);
        }

        public void SetFile(string file)
        {
            this.file = file;
        }

        public void WriteLog(string message, LogStatus status)
        {
            // Checked before filtering, so a null path throws even for a message that would be
            // dropped.
            if (file == null)
            {
                throw new Exception("log path is null");
            }

            
            try
            {
                // A status passes only when all its bits are in the mask; for example, mask
                // Error|Warning (3) with Normal (4) gives 0, so nothing is written.
                if ((ExportFlag & status) == status)
                {
                    // With append false, each call overwrites the file, so only the latest line
                    // remains.
                    StreamWriter writer = new StreamWriter(file, append);
                    writer.WriteLine(string.Format("{0}\t[{1}]\t{2}",
                        DateTime.Now, status, message));
                    writer.Close();
                }
                
            }
            catch (Exception e)
            {
                // Any failure surfaces as a plain Exception carrying only the original message.
                throw new Exception(e.Message);
            }

        }

        public string File { get { return file; } }

        #endregion
    }
}
