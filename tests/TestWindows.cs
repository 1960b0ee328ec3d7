using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Window helpers shared by the tests that drive forms under Xvfb.
    /// </summary>
    internal static class TestWindows
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Gives the form the X input focus: with no window manager to make a shown window the
        /// active one, as a desktop does, Mono takes the window holding the focus as Form.ActiveForm.
        /// </summary>
        public static void Focus(Form form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 1, IntPtr.Zero);
            XCloseDisplay(display);
        }

        /// <summary>
        /// Watches the open forms from a timer on the UI thread; once one matches, stops watching
        /// and hands it to act. Start it before the call that shows the (modal) form.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            Timer t = new Timer() { Interval = 100 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (f != null) { t.Stop(); act(f); }
            };
            t.Start();
        }

        /// <summary>
        /// Runs act; each modal dialog it opens gets the next answer, later ones are closed with OK,
        /// and one still open 5 s after its answer is cancelled. Returns the dialogs seen.
        /// </summary>
        public static List<Form> Run(Action act, params Action<Form>[] answers)
        {
            List<Form> seen = new List<Form>();
            int idle = 0;
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (dialog == null) return;
                    if (seen.Contains(dialog))
                    {
                        if (++idle > 250) dialog.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    idle = 0;
                    seen.Add(dialog);
                    Action<Form> answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : d => d.DialogResult = DialogResult.OK;
                    dialog.BeginInvoke((Action)(() => answer(dialog)));
                };
                timer.Start();
                act();
            }
            return seen;
        }
    }
}
