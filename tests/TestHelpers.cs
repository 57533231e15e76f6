/*
 * Provides the shared pieces the UI tests run on: one CRM server process for the "CRM server"
 * collection, solution .zip files built in memory, and a driver that shows MainForm in its own
 * working folder and works its private controls. Tests create organizations as folders under the
 * server's data folder. The driver then fills the connection boxes, clicks buttons and pumps the
 * message loop until the form settles. The server's console output is collected and filtered by
 * organization name for assertions. Parallel runs are off for the assembly, because the driver
 * changes the process-wide current directory and all classes share one server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Tests
{
    /// <summary>
    /// The stand-in CRM server of stubs/CrmServer, started on a free loopback port with a data folder of its own
    /// </summary>
    public sealed class CrmServerFixture : IDisposable
    {
        private readonly Process _process;
        /// <summary>
        /// Lines are appended from the process's output-reading thread and read by tests, so every
        /// access locks this list.
        /// </summary>
        private readonly List<string> _output = new List<string>();

        public int Port { get; private set; }
        public string DataFolder { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }

        public CrmServerFixture()
        {
            DataFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "crmserver-" + Guid.NewGuid().ToString("N"))).FullName;
            // Binding to port 0 lets the system choose a free loopback port; it is read and the
            // listener stopped so the server can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrmServer.exe");
            // The server runs under mono with the port and data folder as arguments, and its
            // standard output is redirected so each line can be captured.
            _process = Process.Start(new ProcessStartInfo("mono", String.Format("\"{0}\" {1} \"{2}\"", exe, Port, DataFolder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            _process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_output) _output.Add(e.Data); };
            _process.BeginOutputReadLine();
            // Blocks until the server prints a line starting with "Listening " (within WaitUntil's
            // 60 seconds), so no test connects before it is ready.
            MainFormDriver.WaitUntil(() => Lines("Listening").Any());
        }

        /// <summary>
        /// Makes an organization folder holding the given solution files
        /// </summary>
        public string CreateOrganization(string name, params byte[][] solutionFiles)
        {
            string folder = Directory.CreateDirectory(Path.Combine(DataFolder, name)).FullName;
            for (int i = 0; i < solutionFiles.Length; i++)
            {
                // Files are named solution0.zip, solution1.zip and so on, in argument order; with
                // no files the organization folder is left empty.
                File.WriteAllBytes(Path.Combine(folder, "solution" + i + ".zip"), solutionFiles[i]);
            }
            return folder;
        }

        /// <summary>
        /// The server's console lines that start with the given word (an organization name)
        /// </summary>
        public List<string> Lines(string start)
        {
            // The added space stops a name from matching a longer one: "Each" does not match lines
            // starting "EachTarget "; the result is a copy taken under the lock.
            lock (_output) return _output.Where(l => l.StartsWith(start + " ")).ToList();
        }

        public void Dispose()
        {
            // The process is killed before its data folder is deleted.
            _process.Kill();
            Directory.Delete(DataFolder, true);
        }
    }

    /// <summary>
    /// Every class marked [Collection("CRM server")] gets this one fixture instance, created before
    /// the first of them and disposed after the last.
    /// </summary>
    [CollectionDefinition("CRM server")]
    public class CrmServerCollection : ICollectionFixture<CrmServerFixture> { }

    public static class SolutionFiles
    {
        /// <summary>
        /// A solution .zip file with its solution.xml manifest
        /// </summary>
        public static byte[] Create(string uniqueName, string friendlyName, string version, bool managed)
        {
            MemoryStream file = new MemoryStream();
            // leaveOpen keeps the memory stream usable after the archive is disposed; the archive
            // writes its central directory on dispose, so ToArray runs only after the using block.
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create, true))
            using (Stream entry = zip.CreateEntry("solution.xml").Open())
            {
                // The manifest holds the unique name, the friendly name as a LocalizedName
                // description with language code 1033, the version, and Managed as 1 or 0.
                new XDocument(new XElement("ImportExportXml", new XElement("SolutionManifest",
                    new XElement("UniqueName", uniqueName),
                    new XElement("LocalizedNames", new XElement("LocalizedName", new XAttribute("description", friendlyName), new XAttribute("languagecode", 1033))),
                    new XElement("Version", version),
                    new XElement("Managed", managed ? 1 : 0)))).Save(entry);
            }
            return file.ToArray();
        }

        /// <summary>
        /// The root element of a solution file's solution.xml
        /// </summary>
        public static XElement Manifest(string path)
        {
            using (ZipArchive zip = ZipFile.OpenRead(path))
            using (Stream entry = zip.GetEntry("solution.xml").Open())
            {
                return XDocument.Load(entry).Root;
            }
        }
    }

    /// <summary>
    /// A MainForm shown in a working folder of its own (where it saves its connections), driven through its controls
    /// </summary>
    public sealed class MainFormDriver : IDisposable
    {
        /// <summary>
        /// Captured at construction, before the constructor changes the current directory, so
        /// Dispose can put it back.
        /// </summary>
        private readonly string _previousDirectory = Environment.CurrentDirectory;

        public MainForm Form { get; private set; }
        public string WorkFolder { get; private set; }
        public string SolutionsFolder { get; private set; }

        public MainFormDriver(string workFolder = null)
        {
            // With no folder given a new temp folder is made; passing an earlier driver's
            // WorkFolder lets a second form read what the first one saved.
            WorkFolder = workFolder ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "crmtool-" + Guid.NewGuid().ToString("N"))).FullName;
            SolutionsFolder = Directory.CreateDirectory(Path.Combine(WorkFolder, "solutions")).FullName;
            // MainForm reads and writes its connection files in the current directory, so it is
            // set before the form is constructed.
            Environment.CurrentDirectory = WorkFolder;
            Form = new MainForm();
            Form.Show();
        }

        public T Get<T>(string name)
        {
            // Controls are read by name from MainForm's private instance fields; an unknown name
            // makes GetField return null and the call throw NullReferenceException, and a wrong T
            // fails the cast.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string textBox, string text)
        {
            Get<TextBox>(textBox).Text = text;
        }

        public string Status { get { return Get<ToolStripStatusLabel>("lblConnectionStatus").Text; } }
        public string Messages { get { return Get<RichTextBox>("rtbMessageCenter").Text; } }
        public ListView Solutions { get { return Get<ListView>("lvSolutions"); } }

        /// <summary>
        /// Fills the target (and a CRM source when sourceOrg is given) and clicks Connect, waiting for the test to end
        /// </summary>
        public void Connect(string url, string sourceOrg, string targetOrg)
        {
            if (sourceOrg != null)
            {
                Set("tbCrmServerUrlSource", url);
                Set("tbOrgNameSource", sourceOrg);
            }
            Set("tbCrmServerUrlTarget", url);
            Set("tbOrgNameTarget", targetOrg);
            Set("tbExportFolder", SolutionsFolder);
            Get<Button>("btConnect").PerformClick();
            // Returns once the status leaves "Connecting...", whether the connection succeeded or
            // not, so callers assert the status.
            WaitUntil(() => Status != "Connecting...");
        }

        /// <summary>
        /// Checks the named solutions, chooses the operation and clicks Start, waiting until Start is enabled again
        /// </summary>
        public void Start(int operation, params string[] solutions)
        {
            foreach (ListViewItem item in Solutions.Items)
            {
                // Prefix match: "Alpha" checks "Alpha_1_0_0_0"; every item not named is unchecked,
                // so passing no names unchecks them all.
                item.Checked = solutions.Any(s => item.Text.StartsWith(s));
            }
            Get<ComboBox>("cbOperations").SelectedIndex = operation;
            Get<Button>("btStart").PerformClick();
            // The job counts as finished when btStart is enabled again.
            WaitUntil(() => Get<Button>("btStart").Enabled);
        }

        public static void WaitUntil(Func<bool> condition)
        {
            // Polls every 10 ms for up to 60 seconds, calling Application.DoEvents so the form's
            // pending messages are handled on the same thread the test waits on.
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                if (DateTime.Now > deadline) throw new TimeoutException("The form did not finish in time.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            // The directory is restored only after the form is closed and disposed.
            Environment.CurrentDirectory = _previousDirectory;
        }
    }
}
