using System;
using System.Collections.ObjectModel;

namespace libCore.Basic
{
    /// <summary>
    /// List of strings; when unique, adding a string already in the list does nothing.
    /// </summary>
    [Serializable]
    public class ListStringCollection : Collection<string>
    {
        private bool _unique;

        public ListStringCollection()
            : this(false)
        {
        }

        public ListStringCollection(bool unique)
        {
            _unique = unique;
        }

        protected override void InsertItem(int index, string item)
        {
            if (_unique && Contains(item))
                return;
            base.InsertItem(index, item);
        }
    }
}
