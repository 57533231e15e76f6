// Stand-in for a Dynamics CRM server, for running the program on machines that have none. It is not
// the CRM product: it serves the organization service requests that the program sends (through the
// stand-in OrganizationServiceProxy in stubs/) over plain HTTP on the loopback address, and does
// their work on its own data folder. Each subfolder of that folder is an organization, and the
// solution .zip files in it are that organization's solutions.
//
//   CrmServer PORT DATAFOLDER
//
// Service URLs: http://127.0.0.1:PORT/{org}/XrmServices/2011/Organization.svc, or, with no
// organization in the path, the organization named by the first label of the host name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace CrmServer
{
    class Program
    {
        private const String SERVICE_PATH = "XrmServices/2011/Organization.svc";

        private static readonly Type[] KnownTypes = typeof(WhoAmIRequest).Assembly.GetTypes()
            .Concat(typeof(OrganizationRequest).Assembly.GetTypes())
            .Where(t => t.IsPublic && !t.IsAbstract && (t.IsSubclassOf(typeof(OrganizationRequest)) || t.IsSubclassOf(typeof(OrganizationResponse))))
            .ToArray();

        private static readonly Guid UserId = Guid.NewGuid();
        private static readonly Dictionary<Guid, XElement> ImportJobs = new Dictionary<Guid, XElement>();
        private static String DataFolder;

        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !Int32.TryParse(args[0], out port) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("Usage: CrmServer PORT DATAFOLDER (an existing folder with a subfolder per organization)");
                return 2;
            }

            DataFolder = Path.GetFullPath(args[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:{0}/ with the organizations in {1}", port, DataFolder);

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Request dropped: {0}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one HTTP request from the stream, executes it and writes the response
        /// </summary>
        private static void Serve(NetworkStream stream)
        {
            stream.ReadTimeout = 30000;
            List<byte> head = new List<byte>();
            while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
            {
                int b = stream.ReadByte();
                if (b < 0) throw new IOException("The request ended before its headers did.");
                head.Add((byte)b);
            }

            string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> headers = lines.Skip(1).Where(l => l.Contains(":"))
                .ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim().ToLowerInvariant(), l => l.Substring(l.IndexOf(':') + 1).Trim());
            string contentLength;
            byte[] body = new byte[headers.TryGetValue("content-length", out contentLength) ? Int32.Parse(contentLength) : 0];
            for (int read = 0; read < body.Length; )
            {
                int n = stream.Read(body, read, body.Length - read);
                if (n <= 0) throw new IOException("The request ended before its body did.");
                read += n;
            }

            MemoryStream output = new MemoryStream();
            string status = "200 OK";
            try
            {
                string host;
                string org = GetOrganization(lines[0].Split(' ')[1], headers.TryGetValue("host", out host) ? host : String.Empty);
                // The body is the bare DataContractSerializer XML of the request, with no SOAP
                // envelope and no check of who sent it, whereas CRM's organization service takes
                // SOAP messages from signed-in users.
                OrganizationRequest request = (OrganizationRequest)new DataContractSerializer(typeof(OrganizationRequest), KnownTypes).ReadObject(new MemoryStream(body));
                Console.WriteLine("{0} {1}", org, request.RequestName);

                OrganizationResponse response = Execute(org, request);
                response.ResponseName = request.RequestName;
                new DataContractSerializer(typeof(OrganizationResponse), KnownTypes).WriteObject(output, response);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fault: {0}", ex.Message);
                status = "500 Internal Server Error";
                output = new MemoryStream();
                // A failure goes back as a bare OrganizationServiceFault with status 500, not
                // inside a SOAP fault envelope as CRM sends it, and only its Message is filled.
                new DataContractSerializer(typeof(OrganizationServiceFault)).WriteObject(output, new OrganizationServiceFault() { Message = ex.Message });
            }

            byte[] header = Encoding.ASCII.GetBytes(String.Format("HTTP/1.1 {0}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, output.Length));
            stream.Write(header, 0, header.Length);
            output.WriteTo(stream);
        }

        /// <summary>
        /// The organization a service path names: /{org}/XrmServices/..., or /XrmServices/... on the host {org}.domain
        /// </summary>
        private static string GetOrganization(string path, string host)
        {
            string[] segments = path.Trim('/').Split('/');
            string org;
            if (path.Trim('/').Equals(SERVICE_PATH, StringComparison.OrdinalIgnoreCase))
            {
                org = host.Split(':')[0].Split('.')[0];
            }
            else if (segments.Length == 4 && String.Join("/", segments.Skip(1)).Equals(SERVICE_PATH, StringComparison.OrdinalIgnoreCase))
            {
                org = Uri.UnescapeDataString(segments[0]);
            }
            else
            {
                throw new InvalidOperationException(String.Format("No organization service at '{0}'.", path));
            }

            // Organization names are not case-sensitive (a host name reaches here in lower case)
            string folder = Directory.GetDirectories(DataFolder).FirstOrDefault(d => Path.GetFileName(d).Equals(org, StringComparison.OrdinalIgnoreCase));
            if (folder == null)
            {
                throw new InvalidOperationException(String.Format("The organization '{0}' does not exist.", org));
            }
            return Path.GetFileName(folder);
        }

        private static OrganizationResponse Execute(string org, OrganizationRequest request)
        {
            string orgFolder = Path.Combine(DataFolder, org);
            switch (request.RequestName)
            {
                case "WhoAmI":
                    WhoAmIResponse whoAmI = new WhoAmIResponse();
                    // CRM's WhoAmI also returns BusinessUnitId, which is left out here; this
                    // OrganizationId is the MD5 hash of the lower-case name, so it stays the same
                    // across runs, while UserId changes with each run.
                    whoAmI.Results["OrganizationId"] = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(org.ToLowerInvariant())));
                    whoAmI.Results["UserId"] = UserId;
                    return whoAmI;

                case "RetrieveMultiple":
                    return RetrieveSolutions(orgFolder, (QueryExpression)request["Query"]);

                case "ExportSolution":
                    ExportSolutionResponse export = new ExportSolutionResponse();
                    export.Results["ExportSolutionFile"] = ExportSolution(orgFolder, (ExportSolutionRequest)request);
                    return export;

                case "ImportSolution":
                    ImportSolution(orgFolder, (ImportSolutionRequest)request);
                    return new ImportSolutionResponse();

                case "RetrieveFormattedImportJobResults":
                    Guid jobId = ((RetrieveFormattedImportJobResultsRequest)request).ImportJobId;
                    if (!ImportJobs.ContainsKey(jobId))
                    {
                        throw new InvalidOperationException(String.Format("The import job '{0}' does not exist.", jobId));
                    }
                    RetrieveFormattedImportJobResultsResponse results = new RetrieveFormattedImportJobResultsResponse();
                    // CRM returns formatted spreadsheet XML here; this gives the ImportJob element
                    // with its flags, solution name, result and any error.
                    results.Results["FormattedResults"] = ImportJobs[jobId].ToString();
                    return results;

                // Nothing is published here, while CRM publishes all customizations.
                case "PublishAllXml":
                    return new PublishAllXmlResponse();

                default:
                    throw new NotSupportedException(String.Format("The request '{0}' is not served here.", request.RequestName));
            }
        }

        /// <summary>
        /// One solution entity per solution file of the organization that meets the query's conditions
        /// </summary>
        private static RetrieveMultipleResponse RetrieveSolutions(string orgFolder, QueryExpression query)
        {
            if (query == null || query.EntityName != "solution")
            {
                throw new NotSupportedException("Only queries on the solution entity are served here.");
            }

            EntityCollection solutions = new EntityCollection() { EntityName = "solution" };
            foreach (string file in Directory.GetFiles(orgFolder, "*.zip"))
            {
                XElement manifest = ReadManifest(File.ReadAllBytes(file));
                Entity solution = new Entity("solution");
                solution["uniquename"] = (string)manifest.Element("UniqueName");
                solution["friendlyname"] = manifest.Descendants("LocalizedName").Select(n => (string)n.Attribute("description")).FirstOrDefault() ?? (string)manifest.Element("UniqueName");
                solution["version"] = (string)manifest.Element("Version");
                solution["ismanaged"] = (string)manifest.Element("Managed") == "1";
                // Every solution comes back visible and with no id, whereas CRM solutions have ids
                // and some system solutions are hidden.
                solution["isvisible"] = true;

                // Only Equal and NotEqual against the first value of each top-level condition are
                // honoured, and all conditions must hold even if the criteria say Or; CRM also
                // honours the filter operator and nested filters.
                bool meetsCriteria = query.Criteria.Conditions.All(c =>
                {
                    if (c.Operator != ConditionOperator.Equal && c.Operator != ConditionOperator.NotEqual)
                    {
                        throw new NotSupportedException(String.Format("The condition operator {0} is not served here.", c.Operator));
                    }
                    return Equals(solution.GetAttributeValue<object>(c.AttributeName), c.Values[0]) == (c.Operator == ConditionOperator.Equal);
                });
                if (!meetsCriteria)
                {
                    continue;
                }

                Entity result = new Entity("solution");
                foreach (KeyValuePair<string, object> attribute in solution.Attributes)
                {
                    if (query.ColumnSet.AllColumns || query.ColumnSet.Columns.Contains(attribute.Key))
                    {
                        result[attribute.Key] = attribute.Value;
                    }
                }
                solutions.Entities.Add(result);
            }

            RetrieveMultipleResponse response = new RetrieveMultipleResponse();
            response.Results["EntityCollection"] = solutions;
            return response;
        }

        /// <summary>
        /// The solution's file with the managed flag and the chosen organization settings written into its manifest
        /// </summary>
        private static byte[] ExportSolution(string orgFolder, ExportSolutionRequest request)
        {
            string file = FindSolutionFile(orgFolder, request.SolutionName);
            if (file == null)
            {
                throw new InvalidOperationException(String.Format("The solution '{0}' does not exist.", request.SolutionName));
            }

            byte[] original = File.ReadAllBytes(file);
            MemoryStream solution = new MemoryStream();
            solution.Write(original, 0, original.Length);
            using (ZipArchive zip = new ZipArchive(solution, ZipArchiveMode.Update, true))
            {
                ZipArchiveEntry entry = zip.GetEntry("solution.xml");
                XDocument document;
                using (Stream s = entry.Open())
                {
                    document = XDocument.Load(s);
                }
                // CRM builds the exported file from the organization's components; here the stored
                // file is copied with only its Managed flag and its OrganizationSettings element
                // rewritten.
                document.Root.Element("SolutionManifest").SetElementValue("Managed", request.Managed ? "1" : "0");
                document.Root.SetElementValue("OrganizationSettings", null);
                document.Root.Add(new XElement("OrganizationSettings", request.Parameters
                    .Where(p => p.Key.StartsWith("Export") && true.Equals(p.Value))
                    .Select(p => new XElement(p.Key))));
                entry.Delete();
                using (Stream s = zip.CreateEntry("solution.xml").Open())
                {
                    document.Save(s);
                }
            }
            return solution.ToArray();
        }

        /// <summary>
        /// Keeps the customization file as the organization's solution of its unique name, and the import job's result
        /// </summary>
        private static void ImportSolution(string orgFolder, ImportSolutionRequest request)
        {
            XElement job = new XElement("ImportJob",
                new XAttribute("id", request.ImportJobId),
                new XAttribute("OverwriteUnmanagedCustomizations", request.OverwriteUnmanagedCustomizations),
                new XAttribute("PublishWorkflows", request.PublishWorkflows),
                new XAttribute("ConvertToManaged", request.ConvertToManaged));
            ImportJobs[request.ImportJobId] = job;
            try
            {
                string uniqueName = (string)ReadManifest(request.CustomizationFile).Element("UniqueName");
                job.Add(new XAttribute("solution", uniqueName));

                string existing = FindSolutionFile(orgFolder, uniqueName);
                if (existing != null)
                {
                    File.Delete(existing);
                }
                // CRM installs the components and acts on the overwrite, publish and convert
                // flags; here those flags are only recorded on the job, and the file is kept as
                // {uniquename}.zip in place of any file with that unique name.
                File.WriteAllBytes(Path.Combine(orgFolder, uniqueName + ".zip"), request.CustomizationFile);
                Console.WriteLine("{0} kept solution {1}", Path.GetFileName(orgFolder), uniqueName);
                job.Add(new XAttribute("result", "success"));
            }
            catch (Exception ex)
            {
                job.Add(new XAttribute("result", "failure"), new XElement("Error", ex.Message));
                throw;
            }
        }

        private static string FindSolutionFile(string orgFolder, string uniqueName)
        {
            return Directory.GetFiles(orgFolder, "*.zip").FirstOrDefault(f =>
                uniqueName.Equals((string)ReadManifest(File.ReadAllBytes(f)).Element("UniqueName"), StringComparison.OrdinalIgnoreCase));
        }

        private static XElement ReadManifest(byte[] solutionFile)
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(solutionFile ?? new byte[0]), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = zip.GetEntry("solution.xml");
                XElement manifest = entry == null ? null : XDocument.Load(entry.Open()).Root.Element("SolutionManifest");
                if (manifest == null || String.IsNullOrEmpty((string)manifest.Element("UniqueName")))
                {
                    throw new InvalidDataException("The file is not a solution: it has no solution.xml manifest with a unique name.");
                }
                return manifest;
            }
        }
    }
}
