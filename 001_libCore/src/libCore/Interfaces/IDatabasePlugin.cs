using System.Data;
using libCore.Modules;

namespace libCore.Interfaces
{
    /// <summary>
    /// Plug-in working on the program's data set.
    /// </summary>
    public interface IDatabasePlugin : IModuleBase
    {
        void RunPlugin(DataSet ds, bool forceRun);
    }
}
