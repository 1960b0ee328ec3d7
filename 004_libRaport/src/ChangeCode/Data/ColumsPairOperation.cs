/*
 * A column pair that also carries an operation text, parsed from copy-column task entries.
 */
namespace libRaport.ChangeCode.Data
{
    public class ColumsPairOperation : ColumnPair
    {
        private string operation;
        public string Operation
        {
            get { return operation; }
            set { operation = value; }
        }
    }

}
