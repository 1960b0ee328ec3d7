namespace libCore.DataSources
{
    /// <summary>
    /// status of a DataConvert operation
    /// </summary>
    public enum DataConvertStatus
    {
        NotRunYet,
        Error
    }
}
