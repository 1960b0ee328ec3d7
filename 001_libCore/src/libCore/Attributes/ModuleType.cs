using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Kind of a module; read by ModuleMenager through IModuleBase.ModuleType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleTypeAttribute : Attribute
    {
        private ModuleTypeEnum _type;

        public ModuleTypeEnum Type
        {
            get { return _type; }
        }

        public ModuleTypeAttribute(ModuleTypeEnum type)
        {
            _type = type;
        }
    }
}
