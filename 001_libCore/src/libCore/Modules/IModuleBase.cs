using System.Data;
using System.Windows.Forms;

namespace libCore.Modules
{
    /// <summary>
    /// Members every plug-in implements; its name, type and visibility come from its attributes
    /// (ModuleAttributes).
    /// </summary>
    public interface IModuleBase
    {
        ToolStripItem StatusStrip { get; }
        string Version { get; }
        string ModuleLabel { get; }
        bool NeedLicense { get; }
        Control Control { get; }
        Control ControlView { get; }
        ToolStripMenuItem Menu { get; }
        void SetParentModuleMenager(ModuleMenager mm);
        void RunPlugin(DataSet ds);
    }
}
