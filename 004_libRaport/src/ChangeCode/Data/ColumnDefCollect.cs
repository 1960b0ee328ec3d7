/*
 * A named list of ColumsPairOperation items that adds no members of its own.
 */
using System.Collections.Generic;

namespace libRaport.ChangeCode.Data
{
    public class ColumnDefCollect:List<ColumsPairOperation>
    {
    }
}
