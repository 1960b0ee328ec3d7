/*
 * Holds one filter condition: the name and value start empty, and the operation starts as Equal.
 * ToString gives the text FilterForm shows in its list; column Kolor, Equal and 12 give "Kolor
 * Equal 12".
 */
namespace libRaport.DataOrganization
{
    /// <summary>
    /// One filter condition: the column, the value compared as text and the operation.
    /// </summary>
    public class SingleFiltrOperation
    {
        private string columnName = "";
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        private string columnValue = "";
        public string ColumnValue
        {
            get { return columnValue; }
            set { columnValue = value; }
        }

        private FiltrOperation operation = FiltrOperation.Equal;
        public FiltrOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", columnName, operation, columnValue);
        }
    }
}
