/*
 * Attribute naming a module's author; the constructor sets the name once and Name reads it back,
 * with no check on the value.
 */
using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Author of a module.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AuthorAttribute : Attribute
    {
        private string _name;

        public string Name
        {
            get { return _name; }
        }

        public AuthorAttribute(string name)
        {
            _name = name;
        }
    }
}
