/*
 * Name and value pair for one setting. Name starts empty and Value null; [Serializable] lets
 * formatters that honour it include both fields.
 */
using System;

namespace libCore.Settings
{
    /// <summary>
    /// One named setting of a group.
    /// </summary>
    [Serializable]
    public class SettingsPropertis
    {
        private string _name = "";
        private object _value;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
