using System.Data;
using System.Drawing;
using libCore.Modules;

namespace libCore.Interfaces
{
    /// <summary>
    /// Plug-in writing the program's data set to a file.
    /// </summary>
    public interface IExportPlugin : IModuleBase
    {
        string[] SupportedFiles { get; }
        Image Icon { get; }
        void RunPlugin(DataSet ds, string path);
    }
}
