/*
 * A handler signature that receives a single event kind, and the enum of the nine kinds it can
 * carry.
 */
namespace libRaport.DataOrganization
{
    public delegate void DataOrganiztaionEventHandler(DataOrganiztationEventType type);

    public enum DataOrganiztationEventType
    {
        Print,
        CollapseAll,
        ExpandAll,
        Filter,
        Settings,
        SaveGroup,
        ImportGroup,
        Search,
        ChangeView
    }
}
