/*
 * Checks that connection settings saved in the working folder come back both into the main form at
 * start and into a freshly loaded Connection. The first test writes a source and a target
 * connection with Connection's constructor and then opens a form in that folder. The second saves
 * a target connection from inside a driver's folder, reads the XML to inspect the stored password,
 * and loads it again. Passing true as the seventh constructor argument writes
 * TargetConnection.xml, as the second test's file checks show.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Crm.Utilities.SolutionsDeploymentTool.UI.Helpers;
using Xunit;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Tests
{
    [Collection("CRM server")]
    public class StartAndConnectionTests
    {
        [Fact]
        public void StartFillsTheFieldsFromTheSavedConnections()
        {
            // A fresh temp folder becomes the current directory before the connections are
            // written, because Connection writes its files relative to it.
            string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "crmtool-" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.CurrentDirectory = work;
            // Constructing a Connection with these arguments saves it at once; the ADFS type comes
            // back as a checked ADFS/IFD box, the Default type as an unchecked one.
            new Connection("http://source:5555", "SourceOrg", "CONTOSO", "alice", "Source-Passw0rd", ConnectionType.ADFS, false,
                TimeSpan.FromMinutes(7), "/data/solutions\\", SourceType.CRM, true, true);
            new Connection("http://target:5555", "TargetOrg", "FABRIKAM", "bob", "Target-Passw0rd", ConnectionType.Default, true,
                TimeSpan.FromMinutes(7), "/data/solutions\\", SourceType.CRM, true, true);

            using (MainFormDriver form = new MainFormDriver(work))
            {
                // The URL gains a trailing slash on the way back, so the expected text differs
                // from the one saved.
                Assert.Equal("http://source:5555/", form.Get<TextBox>("tbCrmServerUrlSource").Text);
                Assert.Equal("SourceOrg", form.Get<TextBox>("tbOrgNameSource").Text);
                Assert.Equal("CONTOSO", form.Get<TextBox>("tbDomainSource").Text);
                Assert.Equal("alice", form.Get<TextBox>("tbUsernameSource").Text);
                Assert.Equal("Source-Passw0rd", form.Get<TextBox>("tbPasswordSource").Text);
                Assert.True(form.Get<CheckBox>("cbADFSorIFDSource").Checked);
                Assert.Equal("http://target:5555/", form.Get<TextBox>("tbCrmServerUrlTarget").Text);
                Assert.Equal("TargetOrg", form.Get<TextBox>("tbOrgNameTarget").Text);
                Assert.Equal("Target-Passw0rd", form.Get<TextBox>("tbPasswordTarget").Text);
                Assert.False(form.Get<CheckBox>("cbADFSorIFDTarget").Checked);
                // A seven-minute service timeout is shown as the whole number of minutes.
                Assert.Equal("7", form.Get<TextBox>("tbTimeout").Text);
                Assert.Equal("/data/solutions\\", form.Get<TextBox>("tbExportFolder").Text);
                // SourceType.CRM restores organization mode rather than directory mode.
                Assert.True(form.Get<RadioButton>("rbOrganization").Checked);
            }
        }

        [Fact]
        public void SavedConnectionLoadsBackWithThePasswordEncryptedOrLeftOut()
        {
            using (MainFormDriver form = new MainFormDriver())
            {
                // Inside the driver the current directory is its work folder, so the file is
                // written there and the loads below find it.
                new Connection("http://crm:5555", "Org", "CONTOSO", "carol", "Carol-Passw0rd", ConnectionType.CrmOnline, true,
                    TimeSpan.FromMinutes(9), "/data/solutions\\", SourceType.Directory, true, true);
                XElement saved = XElement.Load("TargetConnection.xml");
                // The secure-password element holds a non-empty value that does not contain the
                // plain password.
                Assert.NotEqual("", saved.Element(Constants.XML_SecurePassword).Value);
                Assert.DoesNotContain("Carol-Passw0rd", saved.ToString());

                // The true argument loads the target connection, and IsLoaded is true once the
                // saved file has been read.
                Connection loaded = new Connection(true);
                Assert.True(loaded.IsLoaded);
                Assert.Equal("http://crm:5555/", loaded.ServerUrl);
                Assert.Equal("Org", loaded.OrgName);
                Assert.Equal("CONTOSO", loaded.UserDomain);
                Assert.Equal("carol", loaded.UserLogin);
                // Loading turns the stored value back into the plain password.
                Assert.Equal("Carol-Passw0rd", loaded.UserPassword);
                Assert.Equal(ConnectionType.CrmOnline, loaded.ConnectionMode);
                Assert.Equal(TimeSpan.FromMinutes(9), loaded.ServiceTimeout);
                Assert.Equal("/data/solutions\\", loaded.SolutionsFolder);
                Assert.Equal(SourceType.Directory, loaded.SourceConnectionType);
                // Only the target file is written when the seventh argument is true.
                Assert.False(File.Exists("SourceConnection.xml"));

                // Saving again with false writes an empty password element, and a later load then
                // gives an empty password.
                loaded.Save(false);
                Assert.Equal("", XElement.Load("TargetConnection.xml").Element(Constants.XML_SecurePassword).Value);
                Assert.Equal("", new Connection(true).UserPassword);
            }
        }
    }
}
