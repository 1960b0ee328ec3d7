namespace libCore.Translation.Interfaces
{
    /// <summary>
    /// Source of translation texts, addressed by key.
    /// </summary>
    public interface ISourceReader
    {
        bool GetTranslation(string key, out string value);
        void SetTranslation(string key, string value);
    }
}
