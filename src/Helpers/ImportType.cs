/*
 * How a solution is imported: as managed or as unmanaged.
 */
namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public enum ImportType
    {
        Managed,
        Unmanaged
    }
}
