using System.Collections.Generic;

namespace libRaport.ChangeCode.Data
{
    /// <summary>
    /// Calculations of a task, run in list order.
    /// </summary>
    public class CallculationCollection : List<CallculationSingleDefinition>
    {
    }
}
