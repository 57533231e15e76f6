/*
 * xUnit tests that run the main form against the shared CRM server fixture. Each test creates its
 * own source and target organizations and drives the form through Connect and Start, setting
 * controls by name. It then checks what ended up on disk, in the form's status and messages, and
 * in the requests that the server logged for each organization.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crm.Utilities.SolutionsDeploymentTool.UI.Helpers;
using Xunit;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Tests
{
    /// <summary>
    /// xUnit gives all classes in this named collection one shared CrmServerFixture and runs them
    /// one at a time, so every test uses organization names of its own.
    /// </summary>
    [Collection("CRM server")]
    public class CrmJobsTests
    {
        private readonly CrmServerFixture _server;

        public CrmJobsTests(CrmServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// The source holds an unmanaged Default with a two-part version, a managed Packaged, and
        /// unmanaged Alpha and Beta; the listing test shows that only Alpha and Beta reach the
        /// list.
        /// </summary>
        private void CreateSourceOrganization(string name)
        {
            _server.CreateOrganization(name,
                SolutionFiles.Create("Default", "Default Solution", "1.0", false),
                SolutionFiles.Create("Packaged", "Packaged Solution", "3.0.0.0", true),
                SolutionFiles.Create("Alpha", "Alpha Solution", "1.0.0.0", false),
                SolutionFiles.Create("Beta", "Beta Solution", "2.1.0.0", false));
        }

        [Fact]
        public void ConnectListsTheSourcesUnmanagedSolutions()
        {
            CreateSourceOrganization("ListSource");
            _server.CreateOrganization("ListTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "ListSource", "ListTarget");

                Assert.Equal("Connected", form.Status);
                Assert.NotNull(form.Get<Connection>("TargetConnection").CrmOrganizationService);
                // Items read "FriendlyName (version)"; they are sorted before comparing because
                // the server lists them in the order of the folder's files.
                Assert.Equal(new[] { "Alpha Solution (1.0.0.0)", "Beta Solution (2.1.0.0)" },
                    form.Solutions.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            }
        }

        [Fact]
        public void ConnectToAWrongOrganizationShowsTheServersError()
        {
            _server.CreateOrganization("WrongTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                // NoSuchOrg has no folder, so the server's fault message must appear in the status
                // after the not-connected prefix.
                form.Connect(_server.Url, "NoSuchOrg", "WrongTarget");

                Assert.StartsWith("Not Connected | Source Not Connected", form.Status);
                Assert.Contains("The organization 'NoSuchOrg' does not exist.", form.Status);
                Assert.Empty(form.Solutions.Items);
            }
        }

        /// <summary>
        /// exportType is the combo index. Index 2, for example, gives Alpha_1_0_0_0.zip and
        /// Alpha_1_0_0_0_managed.zip: the unique name, the version with dots turned into
        /// underscores, and "_managed" on the managed file.
        /// </summary>
        [Theory]
        [InlineData(0, new[] { "Alpha_1_0_0_0.zip" })]
        [InlineData(1, new[] { "Alpha_1_0_0_0_managed.zip" })]
        [InlineData(2, new[] { "Alpha_1_0_0_0.zip", "Alpha_1_0_0_0_managed.zip" })]
        public void ExportWritesTheChosenTypesWithTheChosenSettings(int exportType, string[] files)
        {
            CreateSourceOrganization("ExportSource" + exportType);
            _server.CreateOrganization("ExportTarget" + exportType);
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "ExportSource" + exportType, "ExportTarget" + exportType);
                form.Get<ComboBox>("cbExportType").SelectedIndex = exportType;
                form.Get<CheckBox>("cbCalendar").Checked = true;
                form.Get<CheckBox>("cbIsvConfig").Checked = true;
                // In these tests Start's first argument picks the job (0 export, 1 import, 2
                // export then import, 3 publish all), and the following arguments name solutions
                // by unique name.
                form.Start(0, "Alpha");

                Assert.Equal(files, Directory.GetFiles(form.SolutionsFolder).Select(Path.GetFileName).OrderBy(f => f));
                foreach (string file in files)
                {
                    var manifest = SolutionFiles.Manifest(Path.Combine(form.SolutionsFolder, file));
                    Assert.Equal(file.EndsWith("_managed.zip") ? "1" : "0", manifest.Element("SolutionManifest").Element("Managed").Value);
                    // Only the two checked settings may appear, one element for each true Export*
                    // parameter.
                    Assert.Equal(new[] { "ExportCalendarSettings", "ExportIsvConfig" },
                        manifest.Element("OrganizationSettings").Elements().Select(e => e.Name.LocalName).OrderBy(n => n));
                }
                Assert.Contains("Exporting Solution Alpha Solution (1/1) : Success", form.Messages);
            }
        }

        [Fact]
        public void ExportOfBothTypesShowsAFailedManagedExport()
        {
            CreateSourceOrganization("BothSource");
            _server.CreateOrganization("BothTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "BothSource", "BothTarget");
                // A folder at the managed file's path makes writing that file fail, yet the
                // unmanaged file must still be written, with the run reporting Error.
                Directory.CreateDirectory(Path.Combine(form.SolutionsFolder, "Alpha_1_0_0_0_managed.zip"));
                form.Get<ComboBox>("cbExportType").SelectedIndex = 2;
                form.Start(0, "Alpha");

                Assert.True(File.Exists(Path.Combine(form.SolutionsFolder, "Alpha_1_0_0_0.zip")));
                Assert.Contains("Exporting Solution Alpha Solution (1/1) : Error | ", form.Messages);
            }
        }

        [Fact]
        public void ImportTakesTheMatchingFileFromTheSolutionsFolder()
        {
            CreateSourceOrganization("ImportSource");
            string target = _server.CreateOrganization("ImportTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "ImportSource", "ImportTarget");
                // The import reads this file, named by unique name and version, from the solutions
                // folder; the server keeps it as Beta.zip in the target folder.
                File.WriteAllBytes(Path.Combine(form.SolutionsFolder, "Beta_2_1_0_0.zip"), SolutionFiles.Create("Beta", "Beta Solution", "2.1.0.0", false));
                form.Get<ComboBox>("cbPublishOptions").SelectedIndex = 0;
                form.Start(1, "Beta");

                Assert.Equal("Beta", SolutionFiles.Manifest(Path.Combine(target, "Beta.zip")).Element("SolutionManifest").Element("UniqueName").Value);
                Assert.Contains("Importing Solution Beta Solution (1/1) : Success", form.Messages);
            }
        }

        [Fact]
        public void RefusedImportShowsTheErrorAndSavesTheImportLog()
        {
            CreateSourceOrganization("RefusedSource");
            string target = _server.CreateOrganization("RefusedTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "RefusedSource", "RefusedTarget");
                // Text that is not a zip makes the server's manifest read fail after the job was
                // recorded, so the saved .xml log shows result="failure" and the target folder
                // stays empty.
                File.WriteAllText(Path.Combine(form.SolutionsFolder, "Alpha_1_0_0_0.zip"), "not a solution");
                form.Get<ComboBox>("cbPublishOptions").SelectedIndex = 0;
                form.Start(1, "Alpha");

                Assert.Contains("Importing Solution Alpha Solution (1/1) : Error | ", form.Messages);
                Assert.Contains("The Crm Log file has been saved at the following location : ", form.Messages);
                string log = Directory.GetFiles(form.SolutionsFolder, "*.xml").Single();
                Assert.Contains("result=\"failure\"", File.ReadAllText(log));
                Assert.Empty(Directory.GetFiles(target));
            }
        }

        [Fact]
        public void ExportAndImportMovesTheSolutionToTheTarget()
        {
            CreateSourceOrganization("MoveSource");
            string target = _server.CreateOrganization("MoveTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "MoveSource", "MoveTarget");
                form.Get<ComboBox>("cbExportType").SelectedIndex = 1;
                form.Get<RadioButton>("rbManaged").Checked = true;
                form.Get<ComboBox>("cbPublishOptions").SelectedIndex = 0;
                form.Start(2, "Alpha");

                Assert.Equal("1", SolutionFiles.Manifest(Path.Combine(target, "Alpha.zip")).Element("SolutionManifest").Element("Managed").Value);
                // Skip(1) drops the target's first logged request, the WhoAmI made on connecting,
                // so the target must see exactly one import and no publish.
                Assert.Equal(new[] { "MoveTarget ImportSolution", "MoveTarget kept solution Alpha" }, _server.Lines("MoveTarget").Skip(1));
            }
        }

        [Fact]
        public void PublishAllPublishesTheTarget()
        {
            CreateSourceOrganization("PublishSource");
            _server.CreateOrganization("PublishTarget");
            using (MainFormDriver form = new MainFormDriver())
            {
                form.Connect(_server.Url, "PublishSource", "PublishTarget");
                form.Get<ComboBox>("cbPublishOptions").SelectedIndex = 0;
                form.Start(3);

                // Only the connection's WhoAmI and a single PublishAllXml may reach the target.
                Assert.Equal(new[] { "PublishTarget WhoAmI", "PublishTarget PublishAllXml" }, _server.Lines("PublishTarget"));
                Assert.Contains("Publishing All Customizations in PublishTarget : Success", form.Messages);
            }
        }
    }
}
