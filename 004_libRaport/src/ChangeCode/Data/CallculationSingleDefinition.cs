/*
 * Stores one calculation rule as two string selectors and a formula list, each starting non-null
 * so readers need no null checks.
 */
using System.Collections.Generic;

namespace libRaport.ChangeCode.Data
{
    /// <summary>
    /// Formulas applied to the result rows whose ColumnName holds ColumnValue ("*" for all rows).
    /// </summary>
    public class CallculationSingleDefinition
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

        private List<SingleCalulationSourceData> calculation = new List<SingleCalulationSourceData>();
        /// <summary>
        /// There is only a getter, so callers add formulas to this one list in place and cannot
        /// replace it.
        /// </summary>
        public List<SingleCalulationSourceData> Calculation
        {
            get { return calculation; }
        }
    }
}
