/*
 * A named group of settings whose values live in a SettingsPropertisCollection, plus a separate
 * list of property names used for serialization. GetObjectData writes the group name and the names
 * joined with ';'. The deserializing constructor reads both back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using libCore.Exceptions;


namespace libCore.Settings
{
    [Serializable()]
    public class ProgramSettingsGroup : ISerializable
    {
        private string _groupName = "";
        private List<string> _attributesGroup = new List<string>();
        private SettingsPropertisCollection _propertis = new SettingsPropertisCollection();

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }

        public SettingsPropertisCollection Propertis
        {
            get
            {
                return _propertis;
            }
            set
            {
                _propertis = value;
            }
        }

        public ProgramSettingsGroup():base()
        {
        }

        public ProgramSettingsGroup(SerializationInfo info, StreamingContext ctxt)
        {
            _groupName = (string)info.GetValue("GroupName", typeof(string));
            // The stored attribute names are put back into the list; property values are not
            // stored, so the properties start empty.
            string tValue = (string)info.GetValue("CurrentAttributes", typeof(string));     
            // RemoveEmptyEntries drops empty parts, so an empty string gives no names and "a;;b"
            // gives a and b.
            _attributesGroup.AddRange(tValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public ProgramSettingsGroup(string groupName)
            : base()
        {
            _groupName = groupName;
        }

        /// <summary>
        /// Reads and writes go straight to the property collection. Names set here are not added to
        /// the attribute list, so GetObjectData writes only names that came from AddProperty or
        /// from a stream.
        /// </summary>
        public object this[string name]
        {
            get
            {
                return this._propertis[name];
            }
            set
            {
                this._propertis[name] = value;
            }
        }

        public void AddProperty(string name, string value)
        {
            // A name already present throws BaseCoreException with code 1000 and the group name,
            // and the name list is left unchanged.
            if (this._propertis.Contains(name))
                throw new BaseCoreException("Current grup already contain specific property",this.GroupName,1000);

            this._propertis.Add(name, value);
            if (this._attributesGroup.Contains(name) == false) this._attributesGroup.Add(name);
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GroupName", this.GroupName);
            // Names are joined with ';', so Width and Height become "Width;Height".
            info.AddValue("CurrentAttributes", string.Join(";",this._attributesGroup.ToArray()));
        }

        #endregion
    }
}
