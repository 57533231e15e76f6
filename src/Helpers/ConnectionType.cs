/*
 * The kinds of CRM connection: default, CRM Online or ADFS.
 */
namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public enum ConnectionType
    {
        Default,
        CrmOnline,
        ADFS
    }
}
