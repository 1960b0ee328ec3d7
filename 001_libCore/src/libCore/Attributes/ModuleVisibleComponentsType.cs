/*
 * Flag values for components. Each member other than None is a distinct power of two, so members
 * combine with | and are tested with &, e.g. Menu | StatusStrip is 3.
 */
using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Components a module shows in the host.
    /// </summary>
    [Flags]
    public enum ModuleVisibleComponentsType
    {
        None = 0,
        Menu = 1,
        StatusStrip = 2,
        Preview = 4,
        Properties = 8,
        OtherComponent = 16,
        CHANGE_SETTINGS = 32,
        PRINT = 64,
        IMPORT_GROUPS = 128,
        EXPORT_GROUPS = 256,
        EXPANDED_CONTROL = 512,
        COLLAPSED_CONTROL = 1024,
        FILTER_BUTTON = 2048
    }
}
