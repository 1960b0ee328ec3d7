using System;
using System.Windows.Forms;

namespace UniversalMod
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormaGlowna());
        }
    }
}
