/*
 * Where solutions come from: a CRM organization or a directory.
 */
namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public enum SourceType
    {
        CRM,
        Directory
    }
}
