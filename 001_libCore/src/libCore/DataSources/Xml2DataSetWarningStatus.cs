namespace libCore.DataSources
{
    /// <summary>
    /// user's answer when imported tables already exist
    /// </summary>
    public enum Xml2DataSetWarningStatus
    {
        NotAsk,
        Add,
        Replace,
        Cancel
    }
}
