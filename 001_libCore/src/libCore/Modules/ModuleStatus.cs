namespace libCore.Modules
{
    /// <summary>
    /// Result of checking a loaded module object (SingleModule).
    /// </summary>
    public enum ModuleStatus
    {
        OK,
        BadObject,
        NotInheritFromInterface,
        NotVisivle
    }
}
