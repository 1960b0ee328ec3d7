/*
 * Base class whose derived classes hold translatable text in public fields; LoadTranslation fills
 * those fields from a source file by reflection. Each field name is put into the XPath format to
 * form a lookup key, and a found translation overwrites the field. In admin mode, a missing
 * translation is written back to the source from the field's current value. Start and end events
 * bracket the load.
 */
using System;
using libCore.Translation.Interfaces;
using libCore.Exceptions;


namespace libCore.Translation
{
    public abstract class TranslatorBase
    {
        #region Public Enum
        
        public enum SourceType
        {
            XML,
        }
        
        #endregion
        
        protected bool _adminType = true;
        private string xPathinFile = "/tlumaczenia/text[@id='{0}']";

        public event EventHandler StartChangeTranslation;
        public event EventHandler EndChangeTranslation;

        public bool Admin
        {
            get
            {
                return this._adminType;
            }
        }

        public string XPath
        {
            get { return xPathinFile; }
            set { xPathinFile = value; }
        }

        
        /// <summary>
        /// Z³aduj t³umaczenie do tej klasy.
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadTranslation(string fileName,SourceType type)
        {
            if (StartChangeTranslation != null) StartChangeTranslation(this, EventArgs.Empty);
            
            string transValue;
            Type classType = this.GetType();

            // GetFields without flags returns public instance and static fields, and every one is
            // read and written as a string. With no fields, the method returns after
            // StartChangeTranslation but before EndChangeTranslation is raised.
            System.Reflection.FieldInfo[] fields = classType.GetFields();
            if(fields.Length == 0)return ;
            
            ISourceReader tReader = GetReader(fileName,type);

            foreach (System.Reflection.FieldInfo field in fields)
            {
                string tKey = string.Format(xPathinFile, field.Name);
                
                if (tReader.GetTranslation(tKey, out transValue))
                {
                    field.SetValue(this, transValue);
                }
                else
                {
                    if (this._adminType)
                    {
                        tReader.SetTranslation(tKey, (string)field.GetValue(this));
                    }
                }
            }

            if (EndChangeTranslation != null) EndChangeTranslation(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Return type of class to be used in actual type of translation
        /// </summary>
        /// <param name="fileName">Nazwa pliku</param>
        /// <returns>Interface to proper type</returns>
        private ISourceReader GetReader(string fileName,SourceType type)
        {
            // Only XML has a reader; any other value returns null.
            ISourceReader obj = null;

            switch (type)
            {
                case SourceType.XML:
                    obj = new libCore.Translation.XmlReaderTran(fileName);
                    break;
            }

            return obj;
        }
    }
}
