using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Creation date of a module, as written (yyyy-MM-dd).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class CreationDateAttribute : Attribute
    {
        private string _date;

        public string Date
        {
            get { return _date; }
        }

        public CreationDateAttribute(string date)
        {
            _date = date;
        }
    }
}
