namespace libCore.Attributes
{
    /// <summary>
    /// Kind of work a module does; ModuleMenager files each module in a list by this value.
    /// </summary>
    public enum ModuleTypeEnum
    {
        WorkOnDatabase,
        Export,
        Import,
        ImportPlugin,
        Safe,
        GLOBAL
    }
}
