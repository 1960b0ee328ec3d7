/*
 * List of settings groups looked up by name, ignoring case. Reading an unknown name creates and
 * appends an empty group, and assigning a value replaces the matching entry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace libCore.Settings
{
    [Serializable()]
    public class ProgramSettingsGroupContiner:List<ProgramSettingsGroup> , System.Runtime.Serialization.ISerializable
    {
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        private void SetGroups(string name, ProgramSettingsGroup value)
        {
            int index = -1;
            for (int i = 0; i < Count; i++)
            {
                // The loop has no break, so when names are duplicated the last match is replaced.
                if (base[i].GroupName.ToLower() == name.ToLower()) index = i;
            }

            // A null value leaves the existing group unchanged. Because the setter creates missing
            // groups first, assigning null to an unknown name still adds an empty group.
            if (index >= 0 && value != null) base[index] = value;
        }

        private bool GroupExists(string name)
        {
            foreach (ProgramSettingsGroup g in this)
            {
                if (g.GroupName.ToLower() == name.ToLower()) return true;
            }

            return false;
        }


        private ProgramSettingsGroup GetGroupFromName(string name)
        {
            foreach (ProgramSettingsGroup g in this)
            {
                // The first match in list order is returned.
                if (g.GroupName.ToLower() == name.ToLower()) return g;
            }

            return CreateNewGroup(name);
        }

        private ProgramSettingsGroup CreateNewGroup(string name)
        {
            ProgramSettingsGroup g = new ProgramSettingsGroup(name);

            Add(g);

            return g;
        }


        public ProgramSettingsGroup this[string name]
        {
            get
            {
                return GetGroupFromName(name);
            }

            set
            {
                if (!GroupExists(name)) CreateNewGroup(name);
                SetGroups(name, value);
            }
        }
    }


}
