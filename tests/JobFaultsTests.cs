/*
 * Drives the main form against the shared CRM server process to check import and export jobs, with
 * solutions taken from a folder or from an organization. Each test creates its own organizations
 * on the server, writes solution files into the driver's solutions folder, connects, checks
 * solutions and starts an operation. It then asserts on the target folder, the form's controls and
 * messages, and the server's console lines for that organization. Every test here uses
 * organization names that no other test uses, so the filtered server lines belong to that test
 * alone.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Tests
{
    [Collection("CRM server")]
    public class JobFaultsTests
    {
        /// <summary>
        /// One server instance, given by xUnit to every class in the collection; tests add
        /// organizations to it but never stop it or clear its data.
        /// </summary>
        private readonly CrmServerFixture _server;

        public JobFaultsTests(CrmServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void DirectoryImportTakesTheCheckedFilesInTheListsOrderAndPublishesAfterEach()
        {
            string target = _server.CreateOrganization("DirectoryTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                // In directory mode the .zip files in the solutions folder are the source, so
                // Connect gets no source organization and fills only the target and export folder
                // boxes.
                File.WriteAllBytes(Path.Combine(form.SolutionsFolder, "Gamma_1_0.zip"), SolutionFiles.Create("Gamma", "Gamma Solution", "1.0", false));
                File.WriteAllBytes(Path.Combine(form.SolutionsFolder, "Delta_1_0.zip"), SolutionFiles.Create("Delta", "Delta Solution", "1.0", false));
                form.Get<RadioButton>("rbDirectory").Checked = true;
                form.Connect(_server.Url, null, "DirectoryTarget");
                Assert.Equal("Connected", form.Status);

                // Moving the first item down changes the list order, and the order is read back
                // after the move with the version suffix stripped, so the expected server lines
                // follow the list and not the file names.
                form.Solutions.Items[0].Selected = true;
                form.Get<Button>("btMoveDown").PerformClick();
                string[] order = form.Solutions.Items.Cast<ListViewItem>().Select(i => i.Text.Replace("_1_0", "")).ToArray();
                // Publish option index 1 publishes after every import, as the PublishAllXml line
                // after each ImportSolution below shows.
                form.Get<ComboBox>("cbPublishOptions").SelectedIndex = 1;
                form.Start(1, "Gamma", "Delta");

                // The folder returned by CreateOrganization receives the imported solutions as
                // files named by unique name, without the version suffix.
                Assert.True(File.Exists(Path.Combine(target, "Gamma.zip")) && File.Exists(Path.Combine(target, "Delta.zip")));
                // Skip(1) leaves the organization's first console line out of the comparison; each
                // import is followed by a kept-solution line and then a publish, in list order.
                Assert.Equal(new[] { "DirectoryTarget ImportSolution", "DirectoryTarget kept solution " + order[0], "DirectoryTarget PublishAllXml",
                    "DirectoryTarget ImportSolution", "DirectoryTarget kept solution " + order[1], "DirectoryTarget PublishAllXml" },
                    _server.Lines("DirectoryTarget").Skip(1));
            }
        }

        [Fact]
        public void DirectoryModeIsSavedAndRestoredAtTheNextStart()
        {
            _server.CreateOrganization("SavedTarget");
            // The connection files are saved in the driver's work folder, so the folder is kept to
            // open a second form there.
            string work;
            string folder;
            using (MainFormDriver form = new MainFormDriver())
            {
                work = form.WorkFolder;
                File.WriteAllBytes(Path.Combine(form.SolutionsFolder, "Gamma_1_0.zip"), SolutionFiles.Create("Gamma", "Gamma Solution", "1.0", false));
                form.Get<RadioButton>("rbDirectory").Checked = true;
                // Save-connection is checked before connecting so the connection, including
                // directory mode, is written out.
                form.Get<CheckBox>("cbSaveConnInfo").Checked = true;
                form.Connect(_server.Url, null, "SavedTarget");

                Assert.Equal("Connected", form.Status);
                // Directory mode lists each .zip file in the export folder by its file name
                // without the extension.
                Assert.Equal("Gamma_1_0", form.Solutions.Items.Cast<ListViewItem>().Single().Text);
                folder = form.Get<TextBox>("tbExportFolder").Text;
            }

            // A new form in the same work folder reads the saved files at start; with directory
            // mode restored, the source server URL box is disabled.
            using (MainFormDriver form = new MainFormDriver(work))
            {
                Assert.True(form.Get<RadioButton>("rbDirectory").Checked);
                Assert.False(form.Get<TextBox>("tbCrmServerUrlSource").Enabled);
                Assert.Equal(folder, form.Get<TextBox>("tbExportFolder").Text);
                Assert.Equal("SavedTarget", form.Get<TextBox>("tbOrgNameTarget").Text);
            }
        }

        [Fact]
        public void PublishAfterEachImportPublishesOncePerSolution()
        {
            // The source organization holds the same two solutions that are later written into the
            // solutions folder.
            _server.CreateOrganization("EachSource", SolutionFiles.Create("Alpha", "Alpha Solution", "1.0.0.0", false),
                SolutionFiles.Create("Beta", "Beta Solution", "2.1.0.0", false));
            _server.CreateOrganization("EachTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "EachSource", "EachTarget");
                File.WriteAllBytes(Path.Combine(form.SolutionsFolder, "Alpha_1_0_0_0.zip"), SolutionFiles.Create("Alpha", "Alpha Solution", "1.0.0.0", false));
                File.WriteAllBytes(Path.Combine(form.SolutionsFolder, "Beta_2_1_0_0.zip"), SolutionFiles.Create("Beta", "Beta Solution", "2.1.0.0", false));
                form.Get<ComboBox>("cbPublishOptions").SelectedIndex = 1;
                form.Start(1, "Alpha", "Beta");

                // Two publish lines for two solutions: one after each import, not a single one at
                // the end.
                Assert.Equal(2, _server.Lines("EachTarget").Count(l => l == "EachTarget PublishAllXml"));
                // The message uses the friendly name from the manifest's LocalizedName rather than
                // the unique name.
                Assert.Contains("Published Customizations after Solution [Beta Solution] Import : Success", form.Messages);
            }
        }

        [Fact]
        public void ExportWithNothingCheckedLeavesTheWindowUsable()
        {
            _server.CreateOrganization("EmptySource", SolutionFiles.Create("Alpha", "Alpha Solution", "1.0.0.0", false));
            _server.CreateOrganization("EmptyTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "EmptySource", "EmptyTarget");
                form.Get<ComboBox>("cbExportType").SelectedIndex = 0;
                // Start with no names unchecks every listed solution, so the export runs with
                // nothing checked; Start returns only once btStart is enabled again, so a window
                // left disabled would end in a timeout here.
                form.Start(0);

                // The operation box and all three settings groups must be enabled again after the
                // empty job, and nothing may be written to the solutions folder.
                Assert.True(form.Get<ComboBox>("cbOperations").Enabled);
                Assert.True(form.Get<GroupBox>("gbExportSettings").Enabled);
                Assert.True(form.Get<GroupBox>("gbImportSettings").Enabled);
                Assert.True(form.Get<GroupBox>("gbSolutions").Enabled);
                Assert.Empty(Directory.GetFiles(form.SolutionsFolder));
            }
        }
    }
}
