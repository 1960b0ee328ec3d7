namespace libRaport.ChangeCode.Data
{
    /// <summary>
    /// Pseudo-code column of the task and the column giving the type it refers to.
    /// </summary>
    public class MaskPseudoCode
    {
        private string maskColumnName = "";
        public string MaskColumnName
        {
            get { return maskColumnName; }
            set { maskColumnName = value; }
        }

        private string maskTypeReferance = "";
        public string MaskTypeReferance
        {
            get { return maskTypeReferance; }
            set { maskTypeReferance = value; }
        }
    }
}
