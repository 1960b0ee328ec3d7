/*
 * Attribute giving a module class one ModuleVisibleComponentsType value; because that type is a
 * flags enum, one attribute can name several components, e.g. Menu | Preview is 5.
 */
using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Components a module shows in the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleVisibleComponentsAttribute : Attribute
    {
        private ModuleVisibleComponentsType _type;

        public ModuleVisibleComponentsType Type
        {
            get { return _type; }
        }

        public ModuleVisibleComponentsAttribute(ModuleVisibleComponentsType type)
        {
            _type = type;
        }
    }
}
