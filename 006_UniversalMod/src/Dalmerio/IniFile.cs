using System;
using System.Collections.Generic;

namespace IniFile
{
    /// <summary>
    /// One key of an INI section as CIniExtends keeps it in memory: the value is the raw text after
    /// '=', quotes included.
    /// </summary>
    public class IniKeys
    {
        public string Name;
        public string Value;
    }

    /// <summary>
    /// A section and its keys in file order. Names compare without regard to case, as the
    /// private-profile API does; with a key given twice the first one is found.
    /// </summary>
    public class IniSection
    {
        private readonly List<IniKeys> keys = new List<IniKeys>();

        public IniSection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void Add(IniKeys key)
        {
            keys.Add(key);
        }

        public IniKeys this[string name]
        {
            get { return keys.Find(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// With create set, a missing key is added empty and returned.
        /// </summary>
        public IniKeys this[string name, bool create]
        {
            get
            {
                IniKeys key = this[name];
                if (key == null && create)
                {
                    key = new IniKeys();
                    key.Name = name;
                    key.Value = string.Empty;
                    keys.Add(key);
                }
                return key;
            }
        }
    }

    /// <summary>
    /// The sections of one INI file in file order.
    /// </summary>
    public class IniSectionCollection
    {
        private readonly List<IniSection> sections = new List<IniSection>();

        public IniSection this[string name]
        {
            get { return sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// With create set, a missing section is added empty and returned.
        /// </summary>
        public IniSection this[string name, bool create]
        {
            get
            {
                IniSection section = this[name];
                if (section == null && create)
                {
                    section = new IniSection(name);
                    sections.Add(section);
                }
                return section;
            }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public void Add(IniSection section)
        {
            sections.Add(section);
        }

        public void Remove(IniSection section)
        {
            sections.Remove(section);
        }
    }
}
