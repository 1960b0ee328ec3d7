using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Where a module is shown; None means the module is hidden.
    /// </summary>
    [Flags]
    public enum ModuleVisibleType
    {
        None = 0,
        MenuItem = 1,
        TOOLSTRIP = 2,
        BuildInEnableIfNeeded = 4,
        Private = 8,
        NotVisible = 16
    }
}
