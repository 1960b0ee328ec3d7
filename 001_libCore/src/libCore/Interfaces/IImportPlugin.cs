using System.Data;
using System.Drawing;
using libCore.Modules;

namespace libCore.Interfaces
{
    /// <summary>
    /// Plug-in reading a file into the program's data set.
    /// </summary>
    public interface IImportPlugin : IModuleBase
    {
        string[] SupportedFiles { get; }
        Image Icon { get; }
        void RunPlugin(DataSet ds, string path);
    }
}
