using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Klasa decorator dla opisania programu. Oznacza nazwê która bêdzie prezentowana w 
    /// oknie s zynku
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleDescription : Attribute
    {
    #region [-- Property --]

        /// <summary>
        /// Name shown for the program; empty when the attribute is built with an empty string.
        /// </summary>
        public string ProgramName
        {
            get { return pName; }
        }

        public string Description
        {
            get { return sDesc; }
        }
    #endregion



     #region [-- member --]

        private string pName = "";
        private string sDesc = "";

    #endregion


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="programName">Nazwa programu</param>
        /// <param name="desc">Opis</param>
        public ModuleDescription(string programName, string desc)
        {
            // Values are stored as given; null is kept as null.
            pName = programName;
            sDesc = desc;
        }
    }

}
