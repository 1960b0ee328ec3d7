using System.Collections.Generic;

namespace libRaport.ChangeCode.Data
{
    /// <summary>
    /// Column pairs used to build a new main-table row from an unmatched imported row.
    /// </summary>
    public class ColumnGenericColl : List<ColumnPair>
    {
    }
}
