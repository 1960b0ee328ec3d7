/*
 * Extension properties on IModuleBase that read attributes from the module's runtime class on
 * every access; nothing is cached. A missing attribute gives a default, not an error: without
 * ModuleDescription the name is null, without ModuleTypeAttribute the type is WorkOnDatabase, and
 * without ModuleVisble the visibility is None.
 */
using System;
using libCore.Attributes;

namespace libCore.Modules
{
    /// <summary>
    /// Module name, type and visibility read from the attributes on the module's class.
    /// </summary>
    public static class ModuleAttributes
    {
        extension(IModuleBase module)
        {
            public string ModuleName
            {
                get
                {
                    ModuleDescription a = (ModuleDescription)Attribute.GetCustomAttribute(module.GetType(), typeof(ModuleDescription));
                    return a == null ? null : a.ProgramName;
                }
            }

            public ModuleTypeEnum ModuleType
            {
                get
                {
                    ModuleTypeAttribute a = (ModuleTypeAttribute)Attribute.GetCustomAttribute(module.GetType(), typeof(ModuleTypeAttribute));
                    return a == null ? ModuleTypeEnum.WorkOnDatabase : a.Type;
                }
            }

            public ModuleVisibleType ModuleVisibleType
            {
                get
                {
                    ModuleVisble a = (ModuleVisble)Attribute.GetCustomAttribute(module.GetType(), typeof(ModuleVisble));
                    return a == null ? ModuleVisibleType.None : a.Type;
                }
            }
        }
    }
}
