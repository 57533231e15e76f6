/*
 * Drives a desktop window that moves solutions between a source and a target Dynamics CRM
 * organization, where the source can instead be a folder of .zip solution files. Connect validates
 * the text boxes, builds two Connection objects and tests them on a BackgroundWorker; on success
 * it fills the solution list and switches to the second tab. Start dispatches on the operation
 * combo box. Each operation disables controls, passes a settings object to its own
 * BackgroundWorker, streams per-solution messages into the message box and progress bar, and
 * re-enables controls in its completed handler. Export & Import chains the import from the export
 * completion, and import completion chains a publish-all. SourceConnectionType, read from the
 * radio buttons, decides at each step whether list items carry solution entities or file paths.
 */
#region Imports

using Crm.Utilities.SolutionsDeploymentTool.UI.Helpers;
using Microsoft.Xrm.Sdk;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
#endregion

namespace Crm.Utilities.SolutionsDeploymentTool.UI
{
    public partial class MainForm : Form
    {
        #region Properties

        /// <summary>
        /// Created from saved settings in InitializeForm and replaced on Connect only in CRM mode;
        /// the worker methods read it from background threads, so it must not be swapped while an
        /// operation runs.
        /// </summary>
        private Connection SourceConnection;
        /// <summary>
        /// Always rebuilt on Connect, in both modes; every import and publish goes through this
        /// connection's organization service.
        /// </summary>
        private Connection TargetConnection;

        /// <summary>
        /// Source of the solutions, driven by the source type radio buttons
        /// </summary>
        private SourceType SourceConnectionType
        {
            // Only a checked rbDirectory yields Directory; any other state, including neither
            // button checked, counts as CRM.
            get
            {
                if (rbDirectory.Checked)
                {
                    return SourceType.Directory;
                }

                return SourceType.CRM;
            }
            set
            {
                // Setting both buttons explicitly keeps them consistent even when they are not
                // grouped, and either change can raise rbOrganization_CheckedChanged.
                switch (value)
                {
                    case SourceType.CRM:
                        rbDirectory.Checked = false;
                        rbOrganization.Checked = true;
                        break;
                    case SourceType.Directory:
                        rbDirectory.Checked = true;
                        rbOrganization.Checked = false;
                        break;
                    // An unrecognized value falls back to CRM, matching the getter's default.
                    default:
                        rbDirectory.Checked = false;
                        rbOrganization.Checked = true;
                        break;
                }
            }
        }

        #endregion

        #region Form Constructors

        /// <summary>
        /// InitializeComponent must run first, because InitializeForm writes into the controls it
        /// creates.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        #endregion

        #region Events

        /// <summary>
        /// The connection tests run in bw_TestConnections and the UI reacts in
        /// bw_TestConnectionsCompleted, so this handler returns before any connection result is
        /// known.
        /// </summary>
        private void btConnect_Click(object sender, EventArgs e)
        {
            if (!ValidateConnectionsParameters())
            {
                return;
            }

            // Solutions Folder must exists 
            if (!ValidateSolutionsFolder(true))
            {
                MessageBox.Show("You must specify a valid solutions folder to continue.");
                return;
            }

            // Force Service Timeout to 5 minutes in case of 0
            if (String.IsNullOrEmpty(tbTimeout.Text) || tbTimeout.Text == "0")
            {
                // Writing the default back into the box makes the value that is parsed and later
                // saved visible to the user.
                tbTimeout.Text = "5";
            }

            int TimeOut;
            // The text must be a whole number of minutes: "5" becomes a five-minute TimeSpan
            // below, while "abc" or "2.5" stops the connect with a message.
            if (!Int32.TryParse(tbTimeout.Text, out TimeOut))
            {
                MessageBox.Show("You must enter the service timeout as a whole number of minutes.");
                return;
            }

            // In Directory mode the previous SourceConnection object is kept unchanged, since no
            // server is needed to read .zip files.
            if (SourceConnectionType == SourceType.CRM)
            {
                SourceConnection = new Connection(tbCrmServerUrlSource.Text,
                    tbOrgNameSource.Text,
                    tbDomainSource.Text,
                    tbUsernameSource.Text,
                    tbPasswordSource.Text,
                    GetConnectionType(true),
                    false,
                    new TimeSpan(0, TimeOut, 0),
                    tbExportFolder.Text,
                    SourceConnectionType,
                    cbSaveConnInfo.Checked,
                    cbSavePassword.Checked);
            }

            // The target stores the current source type, and InitializeForm later reads the saved
            // source type back from the target connection. The boolean is false for the source and
            // true for the target, as in InitializeForm.
            TargetConnection = new Connection(tbCrmServerUrlTarget.Text,
                tbOrgNameTarget.Text,
                tbDomainTarget.Text,
                tbUsernameTarget.Text,
                tbPasswordTarget.Text,
                GetConnectionType(false),
                true,
                new TimeSpan(0, TimeOut, 0),
                tbExportFolder.Text,
                SourceConnectionType,
                cbSaveConnInfo.Checked,
                cbSavePassword.Checked);

            lblConnectionStatus.Text = "Connecting...";
            lblConnectionStatus.ForeColor = Color.Black;

            // These boxes stay disabled while the test runs; the completed handler re-enables them
            // only on failure.
            groupBoxSource.Enabled = false;
            groupBoxTarget.Enabled = false;
            groupBoxParameters.Enabled = false;

            // No progress or cancellation is configured; the worker's string result is its only
            // output.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_TestConnections);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_TestConnectionsCompleted);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Fills lvSolutions with items whose Tag holds an Entity in CRM mode or a full file path
        /// in Directory mode; ExportSolutions and ImportSolutions cast the Tag back to these types.
        /// bw_TestConnectionsCompleted also calls it with null arguments.
        /// </summary>
        private void btLoadSolutions_Click(object sender, EventArgs e)
        {
            // Empty the Listview
            if (SourceConnectionType == SourceType.CRM)
            {
                if (!SourceConnection.IsConnected || !TargetConnection.IsConnected)
                {
                    btConnect_Click(sender, e);
                }

                // This call runs synchronously on the UI thread against the source organization.
                DataCollection<Entity> solutions = CrmSolutionsHelper.GetUnmanagedSolutions(SourceConnection.GetOrganizationService());

                // The list is cleared only when at least one solution comes back, so an empty
                // query keeps the previous items.
                if (solutions.Count > 0)
                {
                    lvSolutions.Items.Clear();

                    foreach (Entity solution in solutions)
                    {
                        // Shows "Name (Version)" from the two solution attributes; both are cast
                        // to string, so each returned entity must contain them.
                        string text = string.Format("{0} ({1})", (string)solution[Constants.Solution_FriendlyName], (string)solution[Constants.Solution_Version]);

                        ListViewItem item = new ListViewItem(text);
                        item.Tag = solution;
                        lvSolutions.Items.Add(item);
                    }
                }
            }
            else if (SourceConnectionType == SourceType.Directory)
            {
                // Only the top level of the folder is listed; the extension test below is
                // case-insensitive.
                string[] filesList = Directory.GetFiles(tbExportFolder.Text);
                lvSolutions.Items.Clear();

                foreach (string fileItem in filesList)
                {
                    if (Path.GetExtension(fileItem).ToLower().EndsWith(".zip"))
                    {
                        // "Core.zip" is shown as "Core". Replace is case-sensitive, so a file
                        // named "Core.ZIP" keeps its extension in the display text.
                        ListViewItem itemFile = new ListViewItem(Path.GetFileName(fileItem).Replace(".zip", ""));
                        itemFile.Tag = fileItem;
                        lvSolutions.Items.Add(itemFile);
                    }
                }
            }
        }

        /// <summary>
        /// Only the IsConnected flags and the UI state are reset; the Connection objects remain, so
        /// a later Connect rebuilds them from the text boxes.
        /// </summary>
        private void btDisconnect_Click(object sender, EventArgs e)
        {
            btConnect.Enabled = true;

            groupBoxSource.Enabled = true;
            groupBoxTarget.Enabled = true;

            // Both connections always exist after InitializeForm, so this works even in Directory
            // mode.
            this.SourceConnection.IsConnected = false;
            this.TargetConnection.IsConnected = false;

            if (SourceConnectionType == SourceType.CRM)
            {
                gbExportSettings.Enabled = false;
            }

            gbImportSettings.Enabled = false;
            gbOperationCenter.Enabled = false;
            gbSolutions.Enabled = false;
            lvSolutions.Items.Clear();

            lblConnectionStatus.Text = "Not Connected";
            lblConnectionStatus.ForeColor = Color.Red;
        }

        /// <summary>
        /// List order matters, because export and import walk CheckedItems in list order; moving an
        /// item up makes its solution run earlier.
        /// </summary>
        private void btMoveUp_Click(object sender, EventArgs e)
        {
            if (lvSolutions.SelectedItems.Count == 1)
            {
                int index = this.lvSolutions.SelectedItems[0].Index;

                if (index > 0)
                {
                    // Removing and reinserting the same ListViewItem keeps its Tag, and
                    // reselecting it lets repeated clicks keep moving it. For example, an item at
                    // index 2 ends at index 1; an item at index 0 stays put without a message.
                    ListViewItem lv = this.lvSolutions.Items[index];
                    this.lvSolutions.Items.Remove(lv);
                    this.lvSolutions.Items.Insert(index - 1, lv);
                    this.lvSolutions.Items[index - 1].Selected = true;
                }
            }
            else
            {
                MessageBox.Show("Select a solution in order to move it up.");
            }
        }

        /// <summary>
        /// The mirror of btMoveUp_Click: the last item cannot move further down, and nothing
        /// happens when it is selected.
        /// </summary>
        private void btMoveDown_Click(object sender, EventArgs e)
        {
            if (lvSolutions.SelectedItems.Count == 1)
            {
                int index = this.lvSolutions.SelectedItems[0].Index;

                if (index < (this.lvSolutions.Items.Count - 1))
                {
                    ListViewItem lv = this.lvSolutions.Items[index];
                    this.lvSolutions.Items.Remove(lv);
                    this.lvSolutions.Items.Insert(index + 1, lv);
                    this.lvSolutions.Items[index + 1].Selected = true;
                }
            }
            else
            {
                MessageBox.Show("Select a solution in order to move it down.");
            }
        }

        /// <summary>
        /// Indexes follow the designer's cbOperations items: 0 Export, 1 Import, 2 Export &amp;
        /// Import, 3 Publish All.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            if (cbOperations.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a valid operation to perform.");
                return;
            }

            // Index 2 starts only the export here; bw_ExportSolutionsCompleted sees index 2 still
            // selected and starts the import.
            if (cbOperations.SelectedIndex == 0 || cbOperations.SelectedIndex == 2) // Export Solution(s) | Export & Import Solution(s)
            {
                ExportSolutions();
            }
            else if (cbOperations.SelectedIndex == 1) // Import Solution(s)
            {
                ImportSolutions();
            }
            else if (cbOperations.SelectedIndex == 3) // Publish All Customizations
            {
                // Passing true publishes whatever the publish option is, but PublishCustomizations
                // still refuses to run while no publish option is selected.
                PublishCustomizations(true);
            }
        }

        /// <summary>
        /// Only the stored settings are cleared; the text boxes keep their current values.
        /// </summary>
        private void btDeleteConnections_Click(object sender, EventArgs e)
        {
            TargetConnection.ClearSavedInfo();
            SourceConnection.ClearSavedInfo();
        }

        /// <summary>
        /// CheckedChanged fires when rbOrganization is both checked and unchecked, so this one
        /// handler covers switching to either source type.
        /// </summary>
        private void rbOrganization_CheckedChanged(object sender, EventArgs e)
        {
            ToggleSourceMode();
        }

        private void btClearLogs_Click(object sender, EventArgs e)
        {
            rtbMessageCenter.Text = string.Empty;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Both Connection objects load their saved values here, so the fields show the last saved
        /// connection on startup.
        /// </summary>
        private void InitializeForm()
        {
            this.SourceConnection = new Connection(false);
            this.TargetConnection = new Connection(true);

            // UI - SourceServer
            tbCrmServerUrlSource.Text = this.SourceConnection.ServerUrl;
            tbOrgNameSource.Text = this.SourceConnection.OrgName;
            tbUsernameSource.Text = this.SourceConnection.UserLogin;
            tbDomainSource.Text = this.SourceConnection.UserDomain;
            tbPasswordSource.Text = this.SourceConnection.UserPassword;

            // The ADFS boxes are only ever set to checked here, so they keep their designer
            // default when the saved mode is anything else.
            if (SourceConnection.ConnectionMode == ConnectionType.ADFS)
            {
                cbADFSorIFDSource.Checked = true;
            }

            // Setting the property checks the matching radio button. This can raise
            // rbOrganization_CheckedChanged, which runs ToggleSourceMode before the target fields
            // are filled. The source type is read from the target connection: the source one is
            // not rebuilt nor saved in Directory mode.
            SourceConnectionType = TargetConnection.SourceConnectionType;

            // UI - TargetServer
            tbCrmServerUrlTarget.Text = this.TargetConnection.ServerUrl;
            tbOrgNameTarget.Text = this.TargetConnection.OrgName;
            tbUsernameTarget.Text = this.TargetConnection.UserLogin;
            tbDomainTarget.Text = this.TargetConnection.UserDomain;
            tbPasswordTarget.Text = this.TargetConnection.UserPassword;
            if (TargetConnection.ConnectionMode == ConnectionType.ADFS)
            {
                cbADFSorIFDTarget.Checked = true;
            }

            // Update Timeout
            tbTimeout.Text = SourceConnection.ServiceTimeout.TotalMinutes.ToString();
            // The solutions folder comes from the target connection, which is saved in both source
            // modes.
            tbExportFolder.Text = TargetConnection.SolutionsFolder;

            btDisconnect.Enabled = false;

            // In Directory mode export settings are left to ToggleSourceMode, which has already
            // disabled them if the setter switched modes.
            if (SourceConnectionType == SourceType.CRM)
            {
                gbExportSettings.Enabled = false;
            }

            gbImportSettings.Enabled = false;
            gbOperationCenter.Enabled = false;
            gbSolutions.Enabled = false;
            tabPage1.Focus();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, showing one message box each;
        /// source checks apply only in CRM mode, and target checks always run.
        /// </summary>
        private bool ValidateConnectionsParameters()
        {
            if (SourceConnectionType == SourceType.CRM) // CRM Server
            {
                // ===== Tests Source Url/Org Name
                // CRM Server Url is mandatory
                if (String.IsNullOrEmpty(tbCrmServerUrlSource.Text))
                {
                    MessageBox.Show("You must enter a Source CRM Server URL.");
                    return false;
                }

                // CRM URL must be well-formed
                if (!Uri.IsWellFormedUriString(tbCrmServerUrlSource.Text, UriKind.Absolute))
                {
                    MessageBox.Show("Please specify valid source server url, e.g.: " + Environment.NewLine + Environment.NewLine
                                     + "On-Premises: http://crmservername:5555" + Environment.NewLine
                                     + "Hosted/IFD: https://orgname.domain.com" + Environment.NewLine
                                     + "CRM Online: https://orgname.crm.dynamics.com");
                    return false;
                }

                //URL and Org Name are mandatory except for CRM Online scenario
                if (string.IsNullOrEmpty(tbOrgNameSource.Text) && !tbCrmServerUrlSource.Text.ToLowerInvariant().Contains(".dynamics.com"))
                {
                    MessageBox.Show("You must enter a source organization name.");
                    return false;
                }

                // Admin Using Password or on a Domain for On-Premises
                if (tbCrmServerUrlSource.Text.ToLowerInvariant().Contains(".dynamics.com"))
                {
                    if (string.IsNullOrEmpty(tbPasswordSource.Text) || string.IsNullOrEmpty(tbUsernameSource.Text))
                    {
                        MessageBox.Show("You must enter your source login and password when connecting to CRM Online");
                        return false;
                    }
                }

                // URL must be well-formed
                try
                {
                    new Uri(tbCrmServerUrlSource.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid Source Server Url");
                    return false;
                }

                // The prefix test is case-sensitive and accepts both http and https.
                if (!tbCrmServerUrlSource.Text.StartsWith("http"))
                {
                    MessageBox.Show("Invalid Source Server Url. Url must start with http:// or https://");
                    return false;
                }
            }
            else if (SourceConnectionType == SourceType.Directory)
            {
                // Directory mode only needs an existing folder and never prompts to create it
                // here; btConnect_Click checks the folder again with the prompt.
                if (!ValidateSolutionsFolder(false))
                {
                    return false;
                }
            }


            // ===== Tests Target Url/Org Name
            // CRM Server Url is mandatory
            if (String.IsNullOrEmpty(tbCrmServerUrlTarget.Text))
            {
                MessageBox.Show("You must enter a Target CRM Server URL.");
                return false;
            }

            // CRM URL must be well-formed
            if (!Uri.IsWellFormedUriString(tbCrmServerUrlTarget.Text, UriKind.Absolute))
            {
                MessageBox.Show("Please specify valid target server url, e.g.: " + Environment.NewLine + Environment.NewLine
                                 + "On-Premises: http://crmservername:5555" + Environment.NewLine
                                 + "Hosted/IFD: https://orgname.domain.com" + Environment.NewLine
                                 + "CRM Online: https://orgname.crm.dynamics.com");
                return false;
            }

            //URL and Org Name are mandatory except for CRM Online scenario
            if (string.IsNullOrEmpty(tbOrgNameTarget.Text) && !tbCrmServerUrlTarget.Text.ToLowerInvariant().Contains(".dynamics.com"))
            {
                MessageBox.Show("You must enter a target organization name.");
                return false;
            }

            // Admin Using Password or on a Domain for On-Premises
            if (tbCrmServerUrlTarget.Text.ToLowerInvariant().Contains(".dynamics.com"))
            {
                if (string.IsNullOrEmpty(tbPasswordTarget.Text) || string.IsNullOrEmpty(tbUsernameTarget.Text))
                {
                    MessageBox.Show("You must enter your target login and password when connecting to CRM Online");
                    return false;
                }
            }

            // URL must be well-formed
            try
            {
                new Uri(tbCrmServerUrlTarget.Text);
            }
            catch
            {
                MessageBox.Show("Invalid Server Url");
                return false;
            }

            // Same rules as the source checks, applied to the target fields.
            if (!tbCrmServerUrlTarget.Text.StartsWith("http"))
            {
                MessageBox.Show("Invalid Target Server Url. Url must start with http:// or https://");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Besides validating, this normalizes tbExportFolder.Text in place, so every later reader
        /// sees a trailing backslash. An empty box returns false with no message, leaving the
        /// caller to explain.
        /// </summary>
        private bool ValidateSolutionsFolder(bool promptToCreate)
        {
            // Check Export Folder
            if (string.IsNullOrEmpty(tbExportFolder.Text))
            {
                return false;
            }

            // Add ending backlash is missing
            if (!tbExportFolder.Text.EndsWith("\\"))
            {
                // For example, "C:\Solutions" becomes "C:\Solutions\".
                tbExportFolder.Text = tbExportFolder.Text + "\\";
            }

            // Folder check
            if (!Directory.Exists(tbExportFolder.Text))
            {
                // Create folder ?
                if (promptToCreate)
                {
                    var result = MessageBox.Show(string.Format("The specified folder '{0}' does not exist. Do you want to create it?", tbExportFolder.Text), "Folder Not Found", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            Directory.CreateDirectory(tbExportFolder.Text);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error while creating folder : " + Environment.NewLine + ex.Message);
                            return false;
                        }
                    }
                }

                // Reached both when no prompt was requested and when the user answers No to the
                // create prompt.
                MessageBox.Show(string.Format("The specified folder '{0}' does not exist.", tbExportFolder.Text), "Folder Not Found", MessageBoxButtons.OK);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The ADFS checkbox takes priority over the URL: a ".dynamics.com" URL with the box
        /// checked still yields ADFS. Otherwise a URL containing ".dynamics.com" means CrmOnline,
        /// and anything else means Default.
        /// </summary>
        private ConnectionType GetConnectionType(bool source)
        {
            bool isAdfs = false;
            string url = "";
            if (source)
            {
                isAdfs = cbADFSorIFDSource.Checked;
                url = tbCrmServerUrlSource.Text;
            }
            else
            {
                isAdfs = cbADFSorIFDTarget.Checked;
                url = tbCrmServerUrlTarget.Text;
            }

            if (isAdfs)
            {
                return ConnectionType.ADFS;
            }
            else if (url.ToLowerInvariant().Contains(".dynamics.com"))
            {
                return ConnectionType.CrmOnline;
            }
            else
            {
                return ConnectionType.Default;
            }
        }

        private void ExportSolutions()
        {
            if (cbExportType.SelectedIndex == -1)
            {
                MessageBox.Show("You must select an export type to continue.");
                return;
            }

            // If need to save the connection
            if (cbSaveConnInfo.Checked)
            {
                // Save Source Connection information if in CRM Mode
                if (SourceConnectionType == SourceType.CRM)
                {
                    // The folder is copied into the connection before saving, so the saved
                    // settings hold the folder used for this run.
                    SourceConnection.SolutionsFolder = tbExportFolder.Text;
                    SourceConnection.Save(cbSavePassword.Checked);
                }

                TargetConnection.SolutionsFolder = tbExportFolder.Text;
                TargetConnection.Save(cbSavePassword.Checked);
            }

            // Get Selected Solutions
            List<Entity> SolutionsToExport = new List<Entity>(lvSolutions.CheckedItems.Count);

            // Tags are cast to Entity, which holds only in CRM mode; SetFieldsAvailability keeps
            // Directory mode on Import, so this path is reached only with entities.
            for (int i = 0; i < lvSolutions.CheckedItems.Count; i++)
            {
                ListViewItem item = lvSolutions.CheckedItems[i];
                Entity solution = (Entity)item.Tag;

                SolutionsToExport.Add(solution);
            }

            // With nothing checked, no worker starts and the window stays as it is.
            if (SolutionsToExport.Count > 0)
            {
                // Controls are disabled only when the worker will actually start;
                // bw_ExportSolutionsCompleted re-enables them.
                btStart.Enabled = false;
                cbOperations.Enabled = false;

                if (SourceConnectionType == SourceType.CRM)
                {
                    gbExportSettings.Enabled = false;
                }
                gbImportSettings.Enabled = false;
                gbSolutions.Enabled = false;

                // Start the Asynchronous operation.
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerReportsProgress = true;
                bw.DoWork += new DoWorkEventHandler(bw_ExportSolutions);
                bw.ProgressChanged += new ProgressChangedEventHandler(bw_ExportSolutionsProgressChanged);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_ExportSolutionsCompleted);

                // Prepare the parameters for the export operation
                ExportSettings Parameters = new ExportSettings(SolutionsToExport,
                    tbExportFolder.Text,
                    (ExportType)cbExportType.SelectedIndex,
                    cbAutoNumbering.Checked,
                    cbCalendar.Checked,
                    cbCustomization.Checked,
                    cbEmailTracking.Checked,
                    cbGeneral.Checked,
                    cbIsvConfig.Checked,
                    cbMarketing.Checked,
                    cbOutlookSynchronization.Checked,
                    cbRelationshipRoles.Checked);

                // 
                progressBar.Maximum = SolutionsToExport.Count;
                progressBar.Value = 0;
                // The progress bar runs from 0 to the number of checked solutions, and the
                // worker's progress values count finished solutions, not percent.
                lblProgress.Text = String.Format("Exporting {0} Solution(s) from {1}", SolutionsToExport.Count, SourceConnection.OrgName);
                AddToMessageCenter(String.Format("Exporting {0} Solution(s) from {1}", SolutionsToExport.Count, SourceConnection.OrgName));

                // Start the Asynchronous operation.
                bw.RunWorkerAsync(Parameters);
            }
        }

        /// <summary>
        /// Also runs automatically after an Export &amp; Import export; the checks below can still
        /// stop it at that point with a message.
        /// </summary>
        private void ImportSolutions()
        {
            // Get the settings
            if (cbPublishOptions.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a publish option to continue.");
                return;
            }

            if (!ValidateSolutionsFolder(false))
            {
                MessageBox.Show("You must specify a valid Solutions folder to continue.");
                return;
            }

            // Directory mode imports the listed .zip files as they are
            if (SourceConnectionType == SourceType.CRM && !rbManaged.Checked && !rbUnmanaged.Checked)
            {
                MessageBox.Show("Please select an import type (managed or unmanaged) to continue.");
                return;
            }

            // If need to save the connection
            if (cbSaveConnInfo.Checked)
            {
                // Save Source Connection information if in CRM Mode
                if (SourceConnectionType == SourceType.CRM)
                {
                    SourceConnection.SolutionsFolder = tbExportFolder.Text;
                    SourceConnection.Save(cbSavePassword.Checked);
                }
                TargetConnection.SolutionsFolder = tbExportFolder.Text;
                TargetConnection.Save(cbSavePassword.Checked);
            }

            // Controls are disabled before any solution is collected. PublishCustomizations,
            // called from bw_ImportSolutionsCompleted, re-enables btStart and cbOperations.
            btStart.Enabled = false;
            cbOperations.Enabled = false;

            if (SourceConnectionType == SourceType.CRM)
            {
                gbExportSettings.Enabled = false;
            }
            gbImportSettings.Enabled = false;
            gbSolutions.Enabled = false;

            // Get Selected Solutions
            List<Entity> SolutionsEntitiesToImport = new List<Entity>(lvSolutions.CheckedItems.Count);
            List<string> listSolutionsFileToImport = new List<string>(lvSolutions.CheckedItems.Count);
            // Only one list is filled, chosen by source type; bw_ImportSolutions takes its count
            // from whichever list is non-empty.
            for (int i = 0; i < lvSolutions.CheckedItems.Count; i++)
            {
                if (SourceConnectionType == SourceType.CRM)
                {
                    ListViewItem item = lvSolutions.CheckedItems[i];
                    Entity solution = (Entity)item.Tag;

                    SolutionsEntitiesToImport.Add(solution);
                }
                else
                {
                    ListViewItem item = lvSolutions.CheckedItems[i];
                    string solutionFileName = (string)item.Tag;

                    listSolutionsFileToImport.Add(solutionFileName);
                }
            }

            // Start the Asynchronous operation.
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_ImportSolutions);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ImportSolutionsProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_ImportSolutionsCompleted);

            // Prepare the parameters for the import operation
            ImportSettings Parameters = new ImportSettings(SolutionsEntitiesToImport, listSolutionsFileToImport,
                tbExportFolder.Text,
                (rbManaged.Checked ? ImportType.Managed : ImportType.Unmanaged),
                cbConverToManaged.Checked,
                cbPublishWorkflows.Checked,
                cbOverwriteUnmanagedCustomizations.Checked);

            // Only option 1 publishes after each solution; option 2 publishes once in
            // PublishCustomizations after the worker completes, and option 0 never publishes.
            Parameters.PublishAfterImport = cbPublishOptions.SelectedIndex == 1;

            // Setup the progress bar
            progressBar.Maximum = lvSolutions.CheckedItems.Count;
            progressBar.Value = 0;
            lblProgress.Text = String.Format("Importing {0} Solution(s) to Organization {1}", lvSolutions.CheckedItems.Count, TargetConnection.OrgName);
            AddToMessageCenter(String.Format("Importing {0} Solution(s) to {1}", lvSolutions.CheckedItems.Count, TargetConnection.OrgName));

            // Start the Asynchronous operation.
            bw.RunWorkerAsync(Parameters);
        }

        /// <summary>
        /// forcePublishAll is false when called from bw_ImportSolutionsCompleted, so only publish
        /// option 2 publishes there; when nothing is published, the else branch restores the
        /// controls left disabled by the import.
        /// </summary>
        private void PublishCustomizations(bool forcePublishAll = false)
        {
            // Get the settings
            if (cbPublishOptions.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a publish option to continue.");
                return;
            }

            // Index 2 matches "Publish all after all Solutions Imported" in the designer list.
            if (cbPublishOptions.SelectedIndex == 2
                || forcePublishAll)
            {
                btStart.Enabled = false;
                cbOperations.Enabled = false;

                if (SourceConnectionType == SourceType.CRM)
                {
                    gbExportSettings.Enabled = false;
                }
                gbImportSettings.Enabled = false;
                gbSolutions.Enabled = false;

                // Start the Asynchronous operation.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_PublishCustomizations);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_PublishCustomizationsCompleted);


                // Setup the progress bar
                progressBar.Maximum = 100;
                progressBar.Value = 0;
                lblProgress.Text = String.Format("Publishing All Customizations in {0}", TargetConnection.OrgName);
                AddToMessageCenter(String.Format("Publishing All Customizations in {0}", TargetConnection.OrgName));

                // Start the Asynchronous operation.
                bw.RunWorkerAsync();
            }
            else
            {
                // gbImportType is re-enabled only in CRM mode; in Directory mode it stays disabled
                // by the SetFieldsAvailability call that ran just before.
                btStart.Enabled = true;
                cbOperations.Enabled = true;

                if (SourceConnectionType == SourceType.CRM)
                {
                    gbExportSettings.Enabled = true;
                    gbImportType.Enabled = true;
                }
                gbImportSettings.Enabled = true;
                gbSolutions.Enabled = true;
            }
        }


        /// <summary>
        /// Enables or disables the source credential fields to match the radio buttons; switching
        /// back to CRM does not re-enable gbExportSettings, which waits for a successful connect.
        /// </summary>
        private void ToggleSourceMode()
        {
            if (SourceConnectionType == SourceType.CRM)
            {
                tbCrmServerUrlSource.Enabled = true;
                tbDomainSource.Enabled = true;
                tbOrgNameSource.Enabled = true;
                tbPasswordSource.Enabled = true;
                tbUsernameSource.Enabled = true;
                cbADFSorIFDSource.Enabled = true;
            }
            else if (SourceConnectionType == SourceType.Directory)
            {
                tbCrmServerUrlSource.Enabled = false;
                tbDomainSource.Enabled = false;
                tbOrgNameSource.Enabled = false;
                tbPasswordSource.Enabled = false;
                tbUsernameSource.Enabled = false;
                cbADFSorIFDSource.Enabled = false;

                gbExportSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Runs after every completed connect or operation, after the enabling done there, so its
        /// Directory-mode restrictions win.
        /// </summary>
        private void SetFieldsAvailability()
        {
            // In Directory mode only Import is possible: the operation list is forced to index 1
            // and locked. Both import-type radios are cleared and the group box is disabled: the
            // listed .zip files are imported as they are.
            if (SourceConnectionType == SourceType.Directory)
            {
                cbOperations.SelectedIndex = 1;
                cbOperations.Enabled = false;

                gbExportSettings.Enabled = false;

                rbUnmanaged.Checked = false;
                rbManaged.Checked = false;
                gbImportType.Enabled = false;
            }
        }

        /// <summary>
        /// SelectionColor is set before AppendText so the appended text takes that color, here
        /// always black.
        /// </summary>
        private void AddToMessageCenter(string text)
        {
            rtbMessageCenter.SelectionColor = Color.Black;

            // The separator line is appended on a new line without a timestamp.
            if (text.Equals(Constants.TextBox_Separator))
            {
                rtbMessageCenter.AppendText(Environment.NewLine + Constants.TextBox_Separator);
            }
            else
            {
                // Entries are stamped as month/day/year and 24-hour time followed by " | "; only
                // the very first entry skips the leading newline.
                if (!string.IsNullOrEmpty(rtbMessageCenter.Text))
                {
                    rtbMessageCenter.AppendText(Environment.NewLine + String.Format("{0} | {1}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), text));
                }
                else
                {
                    rtbMessageCenter.AppendText(String.Format("{0} | {1}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), text));
                }
            }

            // Moving the caret to the end and scrolling keeps the newest entry visible.
            rtbMessageCenter.SelectionStart = rtbMessageCenter.Text.Length;
            rtbMessageCenter.ScrollToCaret();
        }

        /// <summary>
        /// Same layout as the string overload, but the text is colored with the message's
        /// ColorCode.
        /// </summary>
        private void AddToMessageCenter(ExecutionMessage message)
        {
            rtbMessageCenter.SelectionColor = message.ColorCode;

            if (message.Text.Equals(Constants.TextBox_Separator))
            {
                rtbMessageCenter.AppendText(Environment.NewLine + Constants.TextBox_Separator);
            }
            else
            {
                if (!string.IsNullOrEmpty(rtbMessageCenter.Text))
                {
                    rtbMessageCenter.AppendText(Environment.NewLine + String.Format("{0} | {1}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), message.Text));
                }
                else
                {
                    rtbMessageCenter.AppendText(String.Format("{0} | {1}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), message.Text));
                }
            }

            rtbMessageCenter.SelectionStart = rtbMessageCenter.Text.Length;
            rtbMessageCenter.ScrollToCaret();
        }
        #endregion

        #region Asynchronous Operations

        /// <summary>
        /// this is the method to run when the publish task is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_PublishCustomizationsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is filled whatever the result. The worker puts an ExecutionMessage into
            // e.Result, so this cast expects the worker to have finished without throwing.
            progressBar.Value = progressBar.Maximum;
            ExecutionMessage Message = (ExecutionMessage)e.Result;
            AddToMessageCenter(Message);

            lblProgress.Text = Message.Text;
            AddToMessageCenter(Constants.TextBox_Separator);

            btStart.Enabled = true;
            cbOperations.Enabled = true;
            gbExportSettings.Enabled = true;
            gbImportSettings.Enabled = true;
            gbSolutions.Enabled = true;
            // gbExportSettings is enabled first and then disabled again here in Directory mode, so
            // this call must stay last.
            SetFieldsAvailability();
        }

        /// <summary>
        /// this is what gets called when the task runs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_PublishCustomizations(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and makes a single publish call, so the bar only moves to
            // full in the completed handler.
            ExecutionMessage Message = CrmSolutionsHelper.PublishAllCustomizations(TargetConnection.GetOrganizationService());

            // Return the value through the Result property.
            Message.Text = string.Format("Publishing All Customizations in {0} : {1}", TargetConnection.OrgName, Message.Text);
            e.Result = Message;
        }

        #region Test Connections

        /// <summary>
        /// e.Result is the string built by bw_TestConnections; it is empty when every tested
        /// connection returned the success message.
        /// </summary>
        private void bw_TestConnectionsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (SourceConnectionType == SourceType.CRM)
            {
                if (SourceConnection.IsConnected)
                {
                    lblConnectionStatus.Text = "Source Connected" + (string)e.Result;
                    lblConnectionStatus.ForeColor = Color.Black;
                }
            }

            if (TargetConnection.IsConnected)
            {
                lblConnectionStatus.Text = "Target Connected" + (string)e.Result;
                lblConnectionStatus.ForeColor = Color.Black;
            }

            // Any failure text reopens the connection inputs so the user can correct them and
            // connect again.
            if (!String.IsNullOrEmpty((string)e.Result))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("Not Connected");

                if (SourceConnectionType == SourceType.CRM)
                {
                    if (!SourceConnection.IsConnected)
                    {
                        builder.Append(" | Source Not Connected");
                    }
                }

                if (!TargetConnection.IsConnected)
                {
                    builder.Append(" | Target Not Connected");
                }

                builder.Append(" | " + (string)e.Result);
                lblConnectionStatus.Text = builder.ToString();
                lblConnectionStatus.ForeColor = Color.Red;

                groupBoxSource.Enabled = true;
                groupBoxTarget.Enabled = true;
                groupBoxParameters.Enabled = true;
            }

            else if (((SourceConnectionType == SourceType.CRM && SourceConnection.IsConnected)
                || SourceConnectionType == SourceType.Directory) && TargetConnection.IsConnected)
            {
                // Reached only when the result is empty and the needed connections report
                // IsConnected: the source only in CRM mode, and the target always.
                lblConnectionStatus.Text = "Connected";
                lblConnectionStatus.ForeColor = Color.Green;
                btConnect.Enabled = false;
                groupBoxSource.Enabled = false;
                groupBoxTarget.Enabled = false;
                btDisconnect.Enabled = true;

                gbExportSettings.Enabled = true;
                gbImportType.Enabled = true;
                gbImportSettings.Enabled = true;
                gbOperationCenter.Enabled = true;
                gbSolutions.Enabled = true;

                // Save connections infos
                if (cbSaveConnInfo.Checked)
                {
                    if (SourceConnectionType == SourceType.CRM)
                    {
                        SourceConnection.Save(cbSavePassword.Checked);
                    }
                    TargetConnection.Save(cbSavePassword.Checked);
                }

                // Reload Solutions
                btLoadSolutions_Click(null, null);

                // Switch to the Solutions Management Tab
                tabControl1.SelectedTab = tabPage2;

                // Solutions are loaded and the tab is switched before this call, and in Directory
                // mode it then forces the Import operation.
                SetFieldsAvailability();
            }
            else
            {
                // Covers an empty result while a required connection still reports not connected.
                lblConnectionStatus.Text = string.Format("{0} | {1}", "Not Connected", "An unknown error occured.");
                lblConnectionStatus.ForeColor = Color.Red;

                groupBoxSource.Enabled = true;
                groupBoxTarget.Enabled = true;
                groupBoxParameters.Enabled = true;
            }
        }

        /// <summary>
        /// Calls TestConnection on each needed connection and appends one " | Source Conn : ..." or
        /// " | Target Conn : ..." part for each answer other than the success message.
        /// </summary>
        private void bw_TestConnections(object sender, DoWorkEventArgs e)
        {
            string resultSourceConnection = string.Empty;
            string resultTargetConnection = string.Empty;
            string result = string.Empty;

            // Test Source Connection
            if (SourceConnectionType == SourceType.CRM)
            {
                // The source is tested only in CRM mode; Directory mode has no source server.
                resultSourceConnection = SourceConnection.TestConnection();
                if (!resultSourceConnection.Equals(Constants.Message_Success))
                {
                    result = result + " | Source Conn : " + resultSourceConnection;
                }
            }
            
            // Test Target Connection
            resultTargetConnection = TargetConnection.TestConnection();
            if (!resultTargetConnection.Equals(Constants.Message_Success))
            {
                result = result + " | Target Conn : " + resultTargetConnection;
            }

            // For example, if only the target fails with text X, the result is " | Target Conn :
            // X"; if both pass, it stays empty.
            e.Result = result;
        }

        #endregion

        #region Export Operations

        /// <summary>
        /// The backgroundworker export method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_ExportSolutions(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; only the ExportSettings argument and SourceConnection are
            // used, and all UI updates go through ReportProgress.
            BackgroundWorker worker = sender as BackgroundWorker;

            // The parameter argument  = ExportSettings class instance
            ExportSettings Parameters = (ExportSettings)e.Argument;

            for (int i = 0; i < Parameters.Solutions.Count; i++)
            {
                if ((worker.CancellationPending == true))
                {
                    e.Cancel = true;
                    return;
                }

                string solutionName = (string)Parameters.Solutions[i][Constants.Solution_FriendlyName];
                // The total in "(i/n)" is read from progressBar.Maximum, which ExportSolutions set
                // to the solution count before starting.
                ExecutionMessage Result = new ExecutionMessage(string.Format("Exporting Solution {0} ({1}/{2})", solutionName, i + 1, progressBar.Maximum));
                // Each solution reports i before exporting and i + 1 after. With 3 solutions the
                // bar moves 0, 1, 1, 2, 2, 3.
                worker.ReportProgress((i), Result);

                // Managed Export
                if (Parameters.ExportTypeSetting == ExportType.ManagedOnly
                    || Parameters.ExportTypeSetting == ExportType.UnmanagedAndManaged)
                {
                    // With UnmanagedAndManaged both exports run. A failed managed export keeps its
                    // error over the unmanaged result, so it reaches the log line below.
                    Result = CrmSolutionsHelper.ExportCrmSolution(Parameters.Solutions[i],
                        Parameters,
                        true, SourceConnection.GetOrganizationService());
                }
                // UnManaged Export
                if (Parameters.ExportTypeSetting == ExportType.UnmanagedOnly
                    || Parameters.ExportTypeSetting == ExportType.UnmanagedAndManaged)
                {
                    ExecutionMessage UnmanagedResult = CrmSolutionsHelper.ExportCrmSolution(Parameters.Solutions[i], Parameters, false, SourceConnection.GetOrganizationService());
                    // With UnmanagedOnly, Result still holds the progress message built above, so
                    // the unmanaged outcome replaces it unless that message's severity is Error.
                    if (Result.Severity != MessageSeverity.Error)
                    {
                        Result = UnmanagedResult;
                    }
                }

                // The final line for each solution prefixes the chosen result's text with its name
                // and position.
                Result.Text = string.Format("Exporting Solution {0} ({1}/{2}) : {3}", solutionName, i + 1, progressBar.Maximum, Result.Text);
                worker.ReportProgress((i + 1), Result);
            }
        }

        /// <summary>
        /// This is the method to run when the worker is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_ExportSolutionsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs even if some solutions failed; individual outcomes are already in the message
            // center.
            string Message = string.Format("Export Solution(s) Operation from {0} completed.", SourceConnection.OrgName);
            AddToMessageCenter(Message);

            lblProgress.Text = Message;
            progressBar.Value = progressBar.Maximum;
            AddToMessageCenter(Constants.TextBox_Separator);

            btStart.Enabled = true;
            cbOperations.Enabled = true;
            gbExportSettings.Enabled = true;
            gbImportSettings.Enabled = true;
            gbSolutions.Enabled = true;
            SetFieldsAvailability();

            // For Export & Import this starts the import with the same checked list. The controls
            // just re-enabled are disabled again by ImportSolutions.
            if (cbOperations.SelectedIndex == 2)
            {
                ImportSolutions();
            }
        }

        /// <summary>
        /// Runs on the UI thread; ProgressPercentage is used as the raw bar value, a count of
        /// solutions between 0 and Maximum.
        /// </summary>
        private void bw_ExportSolutionsProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ExecutionMessage Result = (ExecutionMessage)e.UserState;
            AddToMessageCenter(Result);

            lblProgress.Text = Result.Text;
            // Setting the value can throw if it exceeds Maximum, so the reported counts must stay
            // within the checked solution count.
            progressBar.Value = e.ProgressPercentage;
        }

        # endregion

        #region Import Operations

        /// <summary>
        /// The backgroundworker import method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_ImportSolutions(object sender, DoWorkEventArgs e)
        {
            // Reads SourceConnectionType on each pass to decide whether to use entities or file
            // paths, which matches how ImportSolutions filled the lists.
            BackgroundWorker worker = sender as BackgroundWorker;

            // The parameter argument  = ImportSettings class instance
            ImportSettings Parameters = (ImportSettings)e.Argument;

            // Entities take priority over files; with nothing checked, both lists are empty, the
            // loop does not run, and the completed handler still runs.
            int importFilesCount = 0;
            if (Parameters.SolutionsEntities.Count > 0)
            {
                importFilesCount = Parameters.SolutionsEntities.Count;
            }
            else if (Parameters.SolutionFiles.Count > 0)
            {
                importFilesCount = Parameters.SolutionFiles.Count;
            }

            for (int i = 0; i < importFilesCount; i++)
            {
                if ((worker.CancellationPending == true))
                {
                    e.Cancel = true;
                    return;
                }

                ExecutionMessage Result = null;

                // The human-readable position starts at 1, while progress values start at 0.
                var currentSolutionIndex = i + 1;
                string solutionName = string.Empty;
                if (SourceConnectionType == SourceType.CRM)
                {
                    solutionName = (string)Parameters.SolutionsEntities[i][Constants.Solution_FriendlyName];
                    Result = new ExecutionMessage(string.Format("Importing Solution {0} ({1}/{2})", solutionName, currentSolutionIndex, progressBar.Maximum), MessageSeverity.Information);
                    // Every solution reports i before importing and i + 1 at the end. With
                    // publish-after-import it also reports i twice more, so 2 solutions move the
                    // bar 0, 0, 0, 1, 1, 1, 1, 2.
                    worker.ReportProgress((i), Result);

                    Result = CrmSolutionsHelper.ImportCrmSolution(Parameters.SolutionsEntities[i],
                        Parameters, TargetConnection.GetOrganizationService());

                    // Publish After Import
                    if (Result.Severity == MessageSeverity.Success && Parameters.PublishAfterImport)
                    {
                        // Publishing after each import runs only when the import result was
                        // Success; any other result is reported as is.
                        Result = new ExecutionMessage(String.Format("Publishing Solution {0} ({1}/{2})", solutionName, currentSolutionIndex, progressBar.Maximum), MessageSeverity.Information);
                        worker.ReportProgress((i), Result);

                        Result = CrmSolutionsHelper.PublishAllCustomizations(TargetConnection.GetOrganizationService());
                        Result.Text = string.Format("Published Customizations after Solution [{0}] Import : {1}", solutionName, Result.Text);

                        // The publish result replaces the import result, so the final line for the
                        // solution shows the publish outcome.
                        worker.ReportProgress((i), Result);
                    }

                    Result.Text = string.Format("Importing Solution {0} ({1}/{2}) : {3}", solutionName, currentSolutionIndex, progressBar.Maximum, Result.Text);
                }
                else
                {
                    // In Directory mode the name shown is the file name with its extension, taken
                    // from the stored full path.
                    solutionName = Path.GetFileName(Parameters.SolutionFiles[i]);
                    Result = new ExecutionMessage(string.Format("Importing Solution {0} ({1}/{2})", solutionName, currentSolutionIndex, progressBar.Maximum), MessageSeverity.Information);
                    worker.ReportProgress((i), Result);

                    Result = CrmSolutionsHelper.ImportCrmSolution(Parameters.SolutionFiles[i],
                        Parameters, TargetConnection.GetOrganizationService());

                    // Publish After Import
                    if (Result.Severity == MessageSeverity.Success && Parameters.PublishAfterImport)
                    {
                        Result = new ExecutionMessage(String.Format("Publishing Solution {0} ({1}/{2})", solutionName, currentSolutionIndex, progressBar.Maximum), MessageSeverity.Information);
                        worker.ReportProgress((i), Result);

                        Result = CrmSolutionsHelper.PublishAllCustomizations(TargetConnection.GetOrganizationService());
                        Result.Text = string.Format("Published Customizations for [{0}] : {1}", solutionName, Result.Text);

                        worker.ReportProgress((i), Result);
                    }

                    Result.Text = string.Format("Importing Solution {0} ({1}/{2}) : {3}", solutionName, currentSolutionIndex, progressBar.Maximum, Result.Text);
                }

                // The last report carries i + 1, so after the final solution the bar equals the
                // checked count.
                worker.ReportProgress((i + 1), Result);
            }
        }

        /// <summary>
        /// This is the method to run when the worker is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bw_ImportSolutionsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs whether or not individual imports succeeded.
            string Message = string.Format("Import Solution(s) Operation to {0} completed.", TargetConnection.OrgName);
            AddToMessageCenter(Message);

            lblProgress.Text = Message;
            progressBar.Value = progressBar.Maximum;
            AddToMessageCenter(Constants.TextBox_Separator);

            // btStart and cbOperations are not re-enabled here; PublishCustomizations below does
            // that, either through the publish worker's completion or through its else branch.
            gbExportSettings.Enabled = true;
            gbImportSettings.Enabled = true;
            gbSolutions.Enabled = true;
            SetFieldsAvailability();

            // If Import has completed, we publish the Import settings
            PublishCustomizations();
        }

        /// <summary>
        /// Same handling as the export progress handler: the message is logged and the count
        /// becomes the bar value.
        /// </summary>
        private void bw_ImportSolutionsProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ExecutionMessage Result = (ExecutionMessage)e.UserState;
            AddToMessageCenter(Result);

            lblProgress.Text = Result.Text;
            progressBar.Value = e.ProgressPercentage;
        }

        # endregion

        #endregion
    }
}
