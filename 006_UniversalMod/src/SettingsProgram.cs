using System;
using System.IO;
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

    /// <summary>
    /// Settings shared by every window: translations, the run mode and the config INI beside the
    /// program.
    /// </summary>
    public static class SettingsProgram
    {
        /// <summary>
        /// Texts by numeric id; a missing id gives "ERROR".
        /// </summary>
        public static ProgramUtility.ProgramTranslator.ProgramTranslator Trans;

        public static TypeOfRunning Type = TypeOfRunning.User;

        /// <summary>
        /// "Automatic" numbers untranslated captions and records them in the wizard INI.
        /// </summary>
        public static string Translate = "";

        public static int TranslateStartIndex;

        /// <summary>
        /// Full path of the config INI, named like the program up to its first dot.
        /// </summary>
        public static string iniFileName;

        /// <summary>
        /// Text handed back by a dialog such as Text_do_zmiany.
        /// </summary>
        public static string StringReturnProperty = "";

        public static event SettingProgramNotify NeedCloseApp;

        /// <summary>
        /// Reads the run mode and translation settings from [General] of the config INI and loads
        /// the texts of section lang from Language.xml beside the program. Without them the
        /// program cannot run, so a failure raises NeedCloseApp.
        /// </summary>
        public static void Initialize(string lang)
        {
            string exeName = Path.GetFileName(Application.ExecutablePath);
            iniFileName = Path.Combine(Application.StartupPath, exeName.Split('.')[0] + ".ini");
            CIni conf = new CIni(iniFileName);
            string type = conf.ReadValue("General", "Type", 1);
            Type = type == "" ? TypeOfRunning.User : (TypeOfRunning)Enum.Parse(typeof(TypeOfRunning), type, true);
            Translate = conf.ReadValue("General", "Translate", 1);
            int.TryParse(conf.ReadValue("General", "TranslateStartIndex", 1), out TranslateStartIndex);
            try
            {
                Trans = new ProgramUtility.ProgramTranslator.ProgramTranslator(Path.Combine(Application.StartupPath, "Language.xml"), lang);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                if (NeedCloseApp != null)
                    NeedCloseApp();
            }
        }
    }
}
