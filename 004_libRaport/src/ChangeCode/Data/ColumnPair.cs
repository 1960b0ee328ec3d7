namespace libRaport.ChangeCode.Data
{
    /// <summary>
    /// Pairs a source column (main table) with a target column (imported data).
    /// </summary>
    public class ColumnPair
    {
        private string source = "";
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        private string target = "";
        public string Target
        {
            get { return target; }
            set { target = value; }
        }
    }
}
