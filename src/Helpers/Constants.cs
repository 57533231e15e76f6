/*
 * String names shared by the tool: element names of a saved connection XML file, titles of
 * messages, logical attribute names of the CRM solution entity, and the separator line written
 * between entries in the message box.
 */
using System;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public static class Constants
    {
        // Saved connection file elements
        public const String XML_Connection = "Connection";
        public const String XML_ServerUrl = "ServerUrl";
        public const String XML_OrgName = "OrgName";
        public const String XML_UserLogin = "UserLogin";
        public const String XML_UserDomain = "UserDomain";
        public const String XML_SecurePassword = "SecurePassword";
        public const String XML_Timeout = "Timeout";
        public const String XML_SourceConnectionType = "SourceConnectionType";
        public const String XML_SolutionFolder = "SolutionFolder";
        public const String XML_ConnType = "ConnectionType";

        // Messages
        public const String Message_Success = "Success";
        public const String Message_Error = "Error";
        public const String Message_Warning = "Warning";

        // Attributes of the CRM solution entity
        public const String Solution_FriendlyName = "friendlyname";
        /// <summary>
        /// Logical names are lower case, as in CRM; the solution entities that the server under
        /// stubs returns carry uniquename, friendlyname, version, ismanaged and isvisible under
        /// these same keys.
        /// </summary>
        public const String Solution_UniqueName = "uniquename";
        public const String Solution_Version = "version";
        public const String Solution_VersionNumber = "versionnumber";
        public const String Solution_IsManaged = "ismanaged";
        public const String Solution_IsVisible = "isvisible";

        // Message Center
        public const String TextBox_Separator = "--------------------------------------------------------------------------------";
    }
}
