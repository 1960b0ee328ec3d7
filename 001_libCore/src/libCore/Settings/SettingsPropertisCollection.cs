/*
 * A list of name/value settings that can be read and written by name, matching names by their
 * string form. The indexer getter and setter work on the first entry with that name. The list
 * itself accepts duplicates, but the indexer never reaches the later ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace libCore.Settings
{
    public class SettingsPropertisCollection : List<SettingsPropertis>,ISerializable
    {
        public object this[string name]
        {
            get {
                IEnumerable<SettingsPropertis> matches = this.Where(i => i.Name.ToString() == name.ToString()).Take(1);
                if (matches == null) return null;
                SettingsPropertis[] localList = matches.ToArray();
                // An unknown name reads as null rather than throwing.
                if (localList.Length == 0) return null;
                return localList[0].Value;
            }
            set
            {
                var matches = this.Where(i => i.Name.ToString() == name.ToString()).Take(1);
                // An unknown name is appended as a new entry; a known one has only its first entry
                // updated.
                if (matches == null || matches.Count() == 0) Add(name,value);
                else
                {
                    SettingsPropertis[] localList = matches.ToArray();
                    if (localList.Length > 0) localList[0].Value = value;
                }
            }
        }

        public SettingsPropertisCollection()
            : base()
        {
        }

        public void Add(string name, object value)
        {
            SettingsPropertis newProp = new SettingsPropertis();
            newProp.Name = name.ToString();
            newProp.Value = value;
            this.Add(newProp);
        }

        /// <summary>
        /// The argument is compared by ToString, so any object whose string form equals a name
        /// counts as a match.
        /// </summary>
        public bool Contains(object name)
        {
            var matches = this.Where(i => i.Name.ToString() == name.ToString());
            return (matches.ToArray().Length == 0 ? false : true);
        }
    #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Always throws, so this collection cannot be written through ISerializable on its
            // own.
            throw new System.NotSupportedException();
        }

    #endregion
    }
}
