/*
 * A plain holder pairing a target column name with a source calculation text; both start as empty
 * strings, not null.
 */
namespace libRaport.ChangeCode.Data
{
    public class SingleCalulationSourceData
    {
        string columnTarget = "";
        public string ColumnTarget
        {
            get { return columnTarget; }
            set { columnTarget = value; }
        }

        string sourceCalculation = "";
        public string SourceCalculation
        {
            get { return sourceCalculation; }
            set { sourceCalculation = value; }
        }

    }
}
