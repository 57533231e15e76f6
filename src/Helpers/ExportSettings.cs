/*
 * Holds the choices of one export run. These are the solution entities to export, the folder to
 * write to, whether unmanaged, managed or both packages are written, and nine flags for the
 * organization settings that go into the export. The constructor copies each argument into its
 * public, mutable field without checks, so a null list or path stays null.
 */
using Microsoft.Xrm.Sdk;
using System;
using System.Collections.Generic;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    public class ExportSettings
    {

        public List<Entity> Solutions;
        public String ExportLocation;

        public ExportType ExportTypeSetting;
        /// <summary>
        /// Each flag bears the name of an ExportSolutionRequest property; the server under stubs
        /// writes every Export* request parameter that is true into the file's
        /// OrganizationSettings.
        /// </summary>
        public bool ExportAutoNumberingSettings, ExportCalendarSettings, ExportCustomizationSettings, ExportEmailTrackingSettings, ExportGeneralSettings,
            ExportIsvConfig, ExportMarketingSettings, ExportOutlookSynchronizationSettings, ExportRelationshipRoles;

        public ExportSettings(List<Entity> solutions, String exportLocation, ExportType exportType, bool exportAutoNumberingSettings, bool exportCalendarSettings,
            bool exportCustomizationSettings, bool exportEmailTrackingSettings, bool exportGeneralSettings, bool exportIsvConfig, bool exportMarketingSettings,
            bool exportOutlookSynchronizationSettings, bool exportRelationshipRoles)
        {
            Solutions = solutions;
            ExportLocation = exportLocation;
            ExportTypeSetting = exportType;
            ExportAutoNumberingSettings = exportAutoNumberingSettings;
            ExportCalendarSettings = exportCalendarSettings;
            ExportCustomizationSettings = exportCustomizationSettings;
            ExportEmailTrackingSettings = exportEmailTrackingSettings;
            ExportGeneralSettings = exportGeneralSettings;
            ExportIsvConfig = exportIsvConfig;
            ExportMarketingSettings = exportMarketingSettings;
            ExportOutlookSynchronizationSettings = exportOutlookSynchronizationSettings;
            ExportRelationshipRoles = exportRelationshipRoles;
        }

    }
}
