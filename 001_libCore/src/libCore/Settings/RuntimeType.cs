namespace libCore.Settings
{
    /// <summary>
    /// How the program runs; only Normal shows error messages to the user.
    /// </summary>
    public enum RuntimeType
    {
        Normal,
        Silent
    }
}
