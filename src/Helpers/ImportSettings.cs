/*
 * Options for solution imports, read by CrmSolutionsHelper. ExportLocation is the folder searched
 * for the zip file, and three of the flags are copied onto the ImportSolutionRequest.
 */
using Microsoft.Xrm.Sdk;
using System;
using System.Collections.Generic;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public class ImportSettings
    {

        public List<Entity> SolutionsEntities;
        public List<String> SolutionFiles;
        /// <summary>
        /// Joined directly to the file name, so it needs a trailing path separator.
        /// </summary>
        public String ExportLocation;

        public ImportType ImportTypeSetting;
        /// <summary>
        /// The parameterised constructor does not set PublishAfterImport, so it stays false unless
        /// assigned afterwards.
        /// </summary>
        public bool ConvertToManaged, PublishWorkflows, OverwriteUnmanagedCustomizations, PublishAfterImport;

        public ImportSettings() { }
        public ImportSettings(List<Entity> solutionsEntities, List<String>  solutionsFiles, String fileLocation, ImportType importType, bool convertToManaged, bool publishWorkflows, bool overwriteUnmanagedCustomizations)
        {
            SolutionsEntities = solutionsEntities;
            SolutionFiles = solutionsFiles;
            ExportLocation = fileLocation;
            ConvertToManaged = convertToManaged;
            PublishWorkflows = publishWorkflows;
            ImportTypeSetting = importType;
            OverwriteUnmanagedCustomizations = overwriteUnmanagedCustomizations;
        }

    }
}
