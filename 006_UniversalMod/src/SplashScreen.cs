using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniversalMod
{
    /// <summary>
    /// Progress window shown while the wizard loads or writes its files. It runs its own message
    /// loop on another thread, so every call from outside is passed to that thread.
    /// </summary>
    public class SplashScreen : Form
    {
        private Label labelStatus;
        private ProgressBar progressBar;
        private bool closeRequested = false;

        public SplashScreen()
        {
            labelStatus = new Label();
            progressBar = new ProgressBar();
            SuspendLayout();
            labelStatus.Location = new Point(12, 20);
            labelStatus.Size = new Size(376, 20);
            labelStatus.Text = "";
            progressBar.Location = new Point(12, 50);
            progressBar.Size = new Size(376, 20);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 90);
            Controls.Add(labelStatus);
            Controls.Add(progressBar);
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows text and a progress of 0..100.
        /// </summary>
        public void SetProgress(string text, int percent)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new Action<string, int>(SetProgress), text, percent);
                return;
            }
            labelStatus.Text = text;
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
        }

        /// <summary>
        /// Closes the window; before its loop has started, it closes as soon as it is shown.
        /// </summary>
        public void CloseWindow()
        {
            if (IsDisposed)
                return;
            if (!IsHandleCreated)
            {
                closeRequested = true;
                return;
            }
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }

        public bool IsWasDispose()
        {
            return IsDisposed;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (closeRequested)
                Close();
        }
    }
}
