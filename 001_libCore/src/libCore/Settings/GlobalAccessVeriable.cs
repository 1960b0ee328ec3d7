using System.Data;

namespace libCore.Settings
{
    /// <summary>
    /// Data shared by the host and its modules.
    /// </summary>
    public static class GlobalAccessVeriable
    {
        private static DataSet _programDatabase;

        /// <summary>
        /// program data set; ModuleMenager hands it to the modules
        /// </summary>
        public static DataSet ProgramDatabase
        {
            get { return _programDatabase; }
            set { _programDatabase = value; }
        }
    }
}
