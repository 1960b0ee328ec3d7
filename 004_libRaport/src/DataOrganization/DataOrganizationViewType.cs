/*
 * The three view levels offered for data organization, from Simple up to Administrator.
 */
namespace libRaport.DataOrganization
{
    public enum DataOrganizationViewType
    {
        Simple,
        Extend,
        Administrator
    }
}
