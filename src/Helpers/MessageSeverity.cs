/*
 * The severity levels of a message: information, success, warning or error.
 */
namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public enum MessageSeverity
    {
        Information,
        Success,
        Warning,
        Error
    }
}
