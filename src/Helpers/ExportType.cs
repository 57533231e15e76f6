/*
 * Which packages an export writes: unmanaged, managed, or both.
 */
namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public enum ExportType
    {
        UnmanagedOnly,
        ManagedOnly,
        UnmanagedAndManaged
    }
}
