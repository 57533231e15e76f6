/*
 * Static wrappers around Organization Service calls that list unmanaged solutions, export them to
 * zip files, import zip files and publish all customizations. Export and import share one naming
 * scheme: unique name, then the version with dots turned into underscores, then an optional
 * "_managed", then ".zip". This lets the entity-based import find exactly the file an export wrote
 * to the same folder. Export, import and publish report failures as an ExecutionMessage instead of
 * throwing. A failed import also fetches the server's formatted import log and writes it beside
 * the zip file.
 */
#region Usings

using System;
using System.Security.Principal;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Crm.Services.Utility;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Metadata.Query;
using Microsoft.Xrm.Sdk.Query;
using System.IO;
#endregion

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public static class CrmSolutionsHelper
    {
        #region Crm Calls

        /// <summary>
        /// Returns a EntityCollection of All CRM Solutions (Unmanaged)
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public static DataCollection<Entity> GetUnmanagedSolutions(IOrganizationService service)
        {
            // Returns the name and version columns that the export naming needs.
            QueryExpression query = new QueryExpression()
            {
                EntityName = "solution",
                ColumnSet = new ColumnSet(
                Constants.Solution_FriendlyName,
                Constants.Solution_UniqueName,
                Constants.Solution_Version,
                Constants.Solution_VersionNumber),
                Criteria = new FilterExpression()
            };
            query.Criteria.AddCondition(Constants.Solution_IsManaged, ConditionOperator.Equal, false);
            query.Criteria.AddCondition(Constants.Solution_IsVisible, ConditionOperator.Equal, true);
            // Keeps visible, unmanaged solutions and leaves out the one whose friendly name is
            // "Default Solution".
            query.Criteria.AddCondition(Constants.Solution_FriendlyName, ConditionOperator.NotEqual, "Default Solution");

            // Returns the Entities collection itself, or null when the response or its collection
            // is null.
            EntityCollection solutions = service.RetrieveMultiple(query);
            if (solutions != null && solutions.Entities != null)
                return solutions.Entities;
            else
                return null;
        }

        public static ExecutionMessage ExportCrmSolution(Entity solution, ExportSettings settings, Boolean exportAsManaged, IOrganizationService service)
        {
            try
            {
                var version = solution.Attributes[Constants.Solution_Version].ToString().Replace('.', '_');
                string solutionfilename;
                if (exportAsManaged)
                {
                    solutionfilename = solution[Constants.Solution_UniqueName] + "_" + version + "_managed.zip";
                }
                else
                {
                    solutionfilename = solution[Constants.Solution_UniqueName] + "_" + version + ".zip";
                }

                ExportSolutionRequest request = new ExportSolutionRequest();
                request.Managed = exportAsManaged;
                request.SolutionName = solution[Constants.Solution_UniqueName].ToString();
                request.RequestId = Guid.NewGuid();

                request.ExportAutoNumberingSettings = settings.ExportAutoNumberingSettings;
                request.ExportCalendarSettings = settings.ExportCalendarSettings;
                request.ExportCustomizationSettings = settings.ExportCustomizationSettings;
                request.ExportEmailTrackingSettings = settings.ExportEmailTrackingSettings;
                request.ExportGeneralSettings = settings.ExportGeneralSettings;
                request.ExportIsvConfig = settings.ExportIsvConfig;
                request.ExportMarketingSettings = settings.ExportMarketingSettings;
                request.ExportOutlookSynchronizationSettings = settings.ExportOutlookSynchronizationSettings;
                request.ExportRelationshipRoles = settings.ExportRelationshipRoles;
                ExportSolutionResponse response = service.Execute(request) as ExportSolutionResponse;
                // ExportLocation is joined to the name with no separator added, so it must end
                // with one. An existing file of the same name is overwritten, and a null response
                // from the cast surfaces as an exception reported by the catch.
                File.WriteAllBytes(settings.ExportLocation + solutionfilename, response.ExportSolutionFile);

                return new ExecutionMessage(String.Empty, MessageSeverity.Success);
            }
            catch (Exception ex)
            {
                return new ExecutionMessage(ex.Message, MessageSeverity.Error);
            }
        }

        public static ExecutionMessage ImportCrmSolution(Entity solution, ImportSettings settings, IOrganizationService service)
        {
            String fileLocation = FindMatchingSolutionFile(solution, settings.ExportLocation, settings.ImportTypeSetting);
            if (String.IsNullOrEmpty(fileLocation))
            {
                // Reached when no file with the expected name exists in the folder.
                return new ExecutionMessage("Matching Solution was not found in folder " + settings.ExportLocation, MessageSeverity.Error);
            }
            else
            {
                return ImportCrmSolution(fileLocation, settings, service);
            }
        }

        public static ExecutionMessage ImportCrmSolution(string fileLocation, ImportSettings settings, IOrganizationService service)
        {
            // The job id is fixed before the request so that, after a failure, the import log can
            // be requested by that id.
            Guid importJobId = Guid.NewGuid();

            try
            {
                // The zip file is also read inside the outer try, so a missing or unreadable file
                // ends in the outer catch.
                ImportSolutionRequest solutionImportRequest = new ImportSolutionRequest()
                {
                    OverwriteUnmanagedCustomizations = settings.OverwriteUnmanagedCustomizations,
                    CustomizationFile = File.ReadAllBytes(fileLocation),
                    PublishWorkflows = settings.PublishWorkflows,
                    ConvertToManaged = settings.ConvertToManaged,
                    ImportJobId = importJobId,
                };

                try
                {
                    service.Execute(solutionImportRequest);
                }
                catch (Exception ex)
                {
                    // The saved log path, or the text explaining why it could not be fetched, is
                    // appended to the server's error text.
                    String errorMessage = ex.Message +
                        Environment.NewLine + "The Crm Log file has been saved at the following location : " +
                                       DownloadImportLogFile(fileLocation, importJobId, service);
                    
                    return new ExecutionMessage(errorMessage, MessageSeverity.Error);

                }
            }
            catch (Exception x)
            {
                String errorMessage = x.Message +
                    Environment.NewLine + "The Crm Log file has been saved at the following location : " +
                                   DownloadImportLogFile(fileLocation, importJobId, service);

                return new ExecutionMessage(errorMessage, MessageSeverity.Error);
            }

            return new ExecutionMessage(String.Empty, MessageSeverity.Success);
        }

        public static ExecutionMessage PublishAllCustomizations(IOrganizationService targetService)
        {
            // Publishes all customizations on the given service. Any failure is returned as an
            // Error message, not thrown.
            PublishAllXmlRequest publishRequest = new PublishAllXmlRequest();
            publishRequest.RequestId = Guid.NewGuid();
            try
            {
                targetService.Execute(publishRequest);
            }
            catch (Exception ex)
            {
                return new ExecutionMessage("Publish All customizations failed." + Environment.NewLine + ex.Message, MessageSeverity.Error);
            }

            return new ExecutionMessage(String.Empty, MessageSeverity.Success);
        }

        #endregion

        #region Parameter Check


        /// <summary>
        /// Builds the same name ExportCrmSolution writes, with importType deciding the managed
        /// suffix. Returns the full path only when that file exists, otherwise an empty string.
        /// </summary>
        private static String FindMatchingSolutionFile(Entity solution, String solutionsFolder, ImportType importType)
        {
            var version = solution.Attributes[Constants.Solution_Version].ToString().Replace('.', '_');
            String solutionfilename;
            if (importType == ImportType.Managed)
            {
                solutionfilename = solution[Constants.Solution_UniqueName] + "_" + version + "_managed.zip";
            }
            else
            {
                solutionfilename = solution[Constants.Solution_UniqueName] + "_" + version + ".zip";
            }

            solutionfilename = solutionsFolder + solutionfilename;

            if (File.Exists(solutionfilename))
            {
                return solutionfilename;
            }

            return String.Empty;
            
        }
        private static string DownloadImportLogFile(String path, Guid importJob, IOrganizationService service)
        {
            string result;
            try
            {
                RetrieveFormattedImportJobResultsRequest req = new RetrieveFormattedImportJobResultsRequest()
                {
                    ImportJobId = importJob
                };
                RetrieveFormattedImportJobResultsResponse resp =
                    (RetrieveFormattedImportJobResultsResponse)service.Execute(req);

                // Each ".zip" in the path is replaced by a space, then a minute-resolution
                // timestamp is added. For example, "Core_1_0.zip" becomes "Core_1_0 " plus
                // yyyy_MM_dd__HH_mm plus ".xml", so two failures in the same minute write to the
                // same file.
                string filePath =
                    path.Replace(".zip", " ") + DateTime.Now.ToString("yyyy_MM_dd__HH_mm") + ".xml";
                File.WriteAllText(filePath, resp.FormattedResults);
                result = filePath;
            }
            catch (Exception ex)
            {
                // A failure returns explanatory text instead of a path, so the caller's message is
                // still complete.
                result =
                    String.Format("Could not download log file ({0})", ex.Message);
            }

            return result;
        }

        #endregion
    }
}
