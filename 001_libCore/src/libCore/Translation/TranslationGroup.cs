using System;
using System.Collections.Generic;
using libCore.Settings;

namespace libCore.Translation
{
    /// <summary>
    /// grupy tłumaczeń
    /// </summary>
    public class TranslationGroup
    {
        /// <summary>
        /// source <string>, <value>
        /// </summary>
        private SortedList<string, TranslatorBase> _tranCollection = new SortedList<string, TranslatorBase>();
        /// <summary>
        /// indexer to translation parser
        /// </summary>
        /// <param name="name">translation name</param>
        /// <returns>translation parser</returns>
        public TranslatorBase this[string name]
        {
            get
            {
                // An unknown name gives null instead of an exception.
                if (!CheckExists(name))
                    return null;
                return _tranCollection[name];
            }
            set
            {
                if (!CheckExists(name))
                    _tranCollection.Add(name, value);
                else
                    _tranCollection[name] = value;
            }
        }

        /// <summary>
        /// event notiy aboud file change
        /// </summary>
        public event EventHandler OnChangeSourceFile;

        private string _currentFileName = "";
        
        /// <summary>
        /// current translation source
        /// </summary>


        public string File
        {
            get{return _currentFileName;}
            set
            {
                _currentFileName = value;
                // Setting the file reloads every registered translator at once, even with the same
                // name.
                if (OnChangeSourceFile != null)
                    OnChangeSourceFile(this, EventArgs.Empty);
            }
        }

    
        /// <summary>
        /// consctructor
        /// </summary>
        public TranslationGroup()
        {
            // The group subscribes to its own event, so the reload runs before any outside handler
            // added later.
            OnChangeSourceFile += new EventHandler(OnChangeSourceFileFn);
        }

        /// <summary>
        /// resolve event on change translation file
        /// </summary>
        private void OnChangeSourceFileFn(object sender, EventArgs e)
        {
            try
            {
                #region set all tran type parser to new file
                foreach (TranslatorBase t in this._tranCollection.Values)
                    t.LoadTranslation(_currentFileName, GetTypeFromFile(_currentFileName));
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are shown only in normal runtime mode; otherwise they are swallowed.
                if (ProgramSettings.RuntimeType == RuntimeType.Normal)
                    System.Windows.Forms.MessageBox.Show("Błąd pliku tłumaczenia:\n" + ex.Message);
            }
        }
        /// <summary>
        /// get file type
        /// </summary>
        /// <param name="file">file name</param>
        private TranslatorBase.SourceType GetTypeFromFile(string file)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(file);
            TranslatorBase.SourceType t = TranslatorBase.SourceType.XML;
            // The extension match ignores case, so ".XML" is read like ".xml".
            switch (f.Extension.ToLowerInvariant())
            {
                case ".xml":
                    t = TranslatorBase.SourceType.XML;
                    break;
                default:
                    throw new libCore.Exceptions.BaseCoreException("This extension is not support yet", "CORE:TG", 1000);
            }
            return t;
        }
        /// <summary>
        /// check if object parser exists
        /// </summary>
        /// <param name="name">name of translation</param>
        /// <returns>true if exists</returns>
        private bool CheckExists(string name)
        {
            return _tranCollection.ContainsKey(name);
        }
    }
}
