/*
 * Holds the program's settings as one lazily created instance reached through Data, with named
 * groups in a ProgramSettingsGroupContiner and a list of search folders. SaveData writes that
 * instance with XmlSerializer. LoadData finds a file through GetFileName, reads it into a separate
 * instance and copies its groups and search paths into the shared one. Static members such as
 * RuntimeType, Translation and UnserializeData are not written by the serializer and last for the
 * whole process. Setting TranFile stores the name in the General group and raises
 * ChangeTranslationFileSource.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using libCore.Translation;
using libCore.Basic;

using System.Xml.Schema;


namespace libCore.Settings
{
    [Serializable]
	public class ProgramSettings
    {
        #region variables
        /// <summary>
        /// global veriable fir change translation file status
        /// </summary>
        private static EventHandler changeTranslationFileSource;
        
        /// <summary>
        /// Runtime type of applications
        /// </summary>
        private static RuntimeType _runtimeType = RuntimeType.Normal;
        /// <summary>
        /// Runtime type of applications
        /// </summary>
        public static RuntimeType RuntimeType
        {
            get { return ProgramSettings._runtimeType; }
            set { ProgramSettings._runtimeType = value; }
        }
        
        
        /// <summary>
        /// event notiy when translation file has changed
        /// </summary>
        public static event EventHandler ChangeTranslationFileSource
        {
            // Handlers are kept in a static delegate, so a subscriber stays registered for the
            // life of the process until it removes itself.
            add { changeTranslationFileSource += value; }
            remove { changeTranslationFileSource -= value; }

        }

		#endregion
        /// <summary>
        /// indexer to single group collection
        /// </summary>
        /// <param name="name">group name</param>
        /// <returns>single group collection</returns>
        public ProgramSettingsGroup this[string name]
        {
            get
            {
                return continer[name];
            }
            set
            {
                continer[name] = value;
            }
        }
        #region variables
        /// <summary>
        /// group container
        /// </summary>
        private ProgramSettingsGroupContiner continer = new ProgramSettingsGroupContiner();
        /// <summary>
        /// group container
        /// </summary>
        public ProgramSettingsGroupContiner Continer
        {
            get{ return  continer;}
            set{ continer = value;}
        }

        /// <summary>
        /// singielton
        /// </summary>
        public static ProgramSettings Data
        {
            get
            {
                // The instance is created on first access. LoadData replaces its container and
                // search paths rather than the instance itself, so references obtained from Data
                // stay valid.
                if (_singleton == null)
                    _singleton = new ProgramSettings();
                return _singleton;
            }
   
        }


        #region general seting
        /// <summary>
        /// translation file
        /// </summary>
        public static string TranFile
        {
            get
            {
                // The value is read from the General group's DefaultLanguageFile entry. The setter
                // stores it first and then raises ChangeTranslationFileSource with a null sender,
                // only when handlers are attached.
                return Data["General"]["DefaultLanguageFile"].ToString();
            }
            set
            {
                Data["General"]["DefaultLanguageFile"] = value;
                if (changeTranslationFileSource != null)
                    changeTranslationFileSource(null, EventArgs.Empty);
            }
        }
        #endregion

        #region search paths
        private ListStringCollection _searchPath = new ListStringCollection(true);
        /// <summary>
        /// list string with search patches 
        /// </summary>
        public ListStringCollection SearchPath
        {
            get { return _searchPath; }
            set { _searchPath = value; }
        }

        #endregion
        /// <summary>
        /// Being static, this container is shared across the process and is not part of what
        /// SaveData writes.
        /// </summary>
        private static ProgramSettingsGroupContiner unserializeData = new ProgramSettingsGroupContiner();

        #region unserialize data
        public static ProgramSettingsGroupContiner UnserializeData
        {
            get { return ProgramSettings.unserializeData; }
        }
        #endregion


        #region translation group
        /// <summary>
        /// translation group
        /// </summary>
        private static TranslationGroup _trans = new TranslationGroup();
        public static TranslationGroup Translation
        {
            get{return _trans;}
        }
        #endregion
        #endregion

        private ProgramSettings()
        {
        }

        #region save data

        public static void SaveData(string fileName)
        {
            try
            {
                // Serializes the shared instance; the file is created or overwritten, and
                // StreamWriter writes UTF-8 by default.
                XmlSerializer s = new XmlSerializer(typeof(ProgramSettings));
                // The writer is closed also when Serialize throws.
                using (TextWriter w = new StreamWriter(fileName))
                    s.Serialize(w, ProgramSettings.Data);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
 

        #endregion

        #region load data

        private static ProgramSettings _singleton = null;

        /// <summary>
        /// get absolute path for file fileName
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <returns>absolute path for file</returns>
        /// <remarks>search oly in search patch</remarks>
        public string GetFileName(string fileName)
        {
            // A relative name is first resolved against the current working directory; only if no
            // file is there is each search folder tried in list order. Example: with SearchPath
            // [conf, data] and no settings.xml in the working directory, conf/settings.xml is
            // tried before data/settings.xml. An empty result means nothing was found.
            string fullfileName = Path.GetFullPath(fileName);
            if (File.Exists(fullfileName))
                return fullfileName;

            string f;
            foreach (string s in this.SearchPath)
            {
                f = Path.Combine(s, fileName);
                if (File.Exists(f))
                    return f;
            }

            return string.Empty;
        }

        /// <summary>
        /// load data from file
        /// </summary>
        /// <param name="fileName">file with data</param>
        public static void LoadData(string fileName)
        {
            // The lookup uses the search paths already in Data, so they must be set before
            // loading; a file that is not found leaves the settings unchanged, with no error.
            string file = Data.GetFileName(fileName);
            if (file == string.Empty)
                return;

            XmlSerializer s = new XmlSerializer(typeof(ProgramSettings));
            StreamReader r = new StreamReader(file);
            ProgramSettings cont;
            try
            {
                // A deserialization error propagates after the reader is closed, and Data stays as
                // it was because the copy below is never reached.
                cont = (ProgramSettings) s.Deserialize(r);
            }
            finally
            {
                r.Close();
            }
            Data.Continer = cont.Continer;
            Data.SearchPath = cont.SearchPath;
        }
        #endregion


    }
}
