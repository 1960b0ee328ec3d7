/*
 * Attribute holding a ModuleVisibleType set once by its constructor and exposed read-only through
 * Type.
 */
using System;

namespace libCore.Attributes
{
    public class ModuleVisble : Attribute 
    {
        public ModuleVisibleType Type
        {
            get
            {
                return _type;
            }
        }
        private ModuleVisibleType _type = ModuleVisibleType.None;
        public ModuleVisble(ModuleVisibleType type)
        {
            _type = type;
        }
    }
}
