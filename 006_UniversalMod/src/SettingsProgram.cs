using System.Windows.Forms;
using Dalmerio;
using System.Data.SqlServerCe;
using System.Resources;
using UniversalMod;
using UniversalMod.license;
using libCore;

namespace UniversalMod
{
    /// <summary>
    /// Tryby uruchomienia programu
    /// </summary>
    public enum TypeOfRunning { Administrator = 0, User = 1,AdministratorDB=2 };
    /// <summary>
    /// Takes no arguments, so handlers learn nothing about what changed.
    /// </summary>
    public delegate void SettingProgramNotify();
}
