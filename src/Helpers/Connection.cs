/*
 * Holds the settings for one CRM connection (source or target), saves them to an XML file in the
 * working directory, and builds an Organization Service proxy from them. Both constructors fill
 * the properties and then call GetOrganizationService. The full constructor takes the values as
 * arguments, while Connection(bool) reads them from the saved file. GetOrganizationService returns
 * null until _isLoaded has been set by the full constructor, by Save, or by a Load that found
 * content. Within this class, only TestConnection can set IsConnected to true and give
 * OrganizationId a non-empty value, using a fresh proxy and a WhoAmI request. IsTarget decides
 * which of the two files Save and Load use.
 */
using System;
using System.ServiceModel.Description;
using System.Xml.Linq;
using Crm.Utilities.SolutionsDeploymentTool.UI.Helpers;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Crm.Services.Utility;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Net;
using System.Security.Principal;

namespace Crm.Utilities.SolutionsDeploymentTool.UI.Helpers
{
    /// <summary>
    /// Connection class used for CRM
    /// </summary>
    public class Connection
    {
        #region Constants

        /// <summary>
        /// Relative service endpoint added to the end of the slash-terminated ServerUrl. For modes
        /// other than CrmOnline and ADFS, the OrgName segment goes between the two.
        /// </summary>
        private const String SERVICE_PATH = @"XrmServices/2011/Organization.svc";
        /// <summary>
        /// Both config paths are relative, so they resolve against the process's current working
        /// directory. IsTarget picks which one Save and Load touch, while ClearSavedInfo deletes
        /// both.
        /// </summary>
        private const String TARGETCONFIG_FILE_PATH = "TargetConnection.xml";
        private const String SOURCECONFIG_FILE_PATH = "SourceConnection.xml";

        #endregion

        #region Member Variables

        /// <summary>
        /// Reset to Guid.Empty at the start of every TestConnection and filled only from a
        /// successful WhoAmI response.
        /// </summary>
        private Guid _organizationId = Guid.Empty; 
        /// <summary>
        /// Gate for GetOrganizationService: while false, that method returns null without trying to
        /// build a proxy.
        /// </summary>
        private Boolean _isLoaded = false;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Server Url
        /// </summary>
        public String ServerUrl { get; set; }

        /// <summary>
        /// Gets or sets the Org Name
        /// </summary>
        public String OrgName { get; set; }

        /// <summary>
        /// Gets or sets the User's Domain
        /// </summary>
        public String UserDomain { get; set; }

        /// <summary>
        /// Gets or sets the User's Login
        /// </summary>
        public String UserLogin { get; set; }

        /// <summary>
        /// Gets or sets the User's Password
        /// </summary>
        public String UserPassword { get; set; }

        /// <summary>
        /// Gets or sets the Crm Solutions Folder
        /// </summary>
        public String SolutionsFolder { get; set; }

        /// <summary>
        /// Gets or sets the Connection Mode
        /// </summary>
        public ConnectionType ConnectionMode { get; set; }

        /// <summary>
        /// Gets or sets the whether we are connected.
        /// </summary>
        public Boolean IsConnected { get; internal set; }

        /// <summary>
        /// Gets or sets the whether this is the targeted Connection
        /// </summary>
        public bool IsTarget { get; set; }

        /// <summary>
        /// Gets the OrganizationId of the CRM instance
        /// </summary>
        public Guid OrganizationId 
        { 
            get { return _organizationId; } 
        }

        /// <summary>
        /// Gets or sets the Timespan of the service
        /// </summary>
        public TimeSpan ServiceTimeout { get; set; }

        /// <summary>
        /// Gets or sets the instance of the CRM Organization Service
        /// </summary>
        public IOrganizationService CrmOrganizationService { get; private set; }

        /// <summary>
        /// Written to and read from the saved file as the enum member's name. Proxy construction in
        /// this class does not read it.
        /// </summary>
        public SourceType SourceConnectionType { get; set; }

        /// <summary>
        /// False for a Connection(bool) whose config file was missing or empty, until Save is
        /// called.
        /// </summary>
        public bool IsLoaded
        {
            get { return _isLoaded ; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Connection(String serverUrl, String orgName, String domain, String login, String password, ConnectionType connType, bool isTarget, TimeSpan timeout, String solutionFolder, SourceType sourceConnType, bool saveConfig, bool savePassword = false)
        {
            IsConnected = false;
            ServerUrl = serverUrl;
            OrgName = orgName;
            UserLogin = login;
            UserPassword = password;
            UserDomain = domain;
            ConnectionMode = connType;
            ServiceTimeout = timeout;
            IsTarget = isTarget;
            SolutionsFolder = solutionFolder;

            SourceConnectionType = sourceConnType;

            // _isLoaded has to be true before the next call, otherwise GetOrganizationService
            // returns null. A proxy failure does not throw here; CrmOrganizationService is just
            // left null.
            _isLoaded = true;
            CrmOrganizationService = GetOrganizationService();

            // Saving comes after the proxy attempt, so the settings are written even when no proxy
            // could be built.
            if (saveConfig)
            {
                Save(savePassword);
            }
        }

        public Connection(Boolean isTarget)
        {
            IsConnected = false;
            IsTarget = isTarget;
            // Default of five minutes. Load replaces it only when the file has a Timeout element,
            // and an empty element sets five minutes again.
            ServiceTimeout = TimeSpan.FromMinutes(5);

            // With no file or an empty one, Load changes nothing. _isLoaded then stays false and
            // CrmOrganizationService is stored as null.
            Load();
            CrmOrganizationService = GetOrganizationService();
        }
        #endregion

        /// <summary>
        /// Writes every property as a child of one root element and overwrites the file chosen by
        /// IsTarget. The element names come from Constants and must match those Load looks up.
        /// </summary>
        public void Save(bool savePassword = false)
        {
            XElement conn = new XElement(Constants.XML_Connection);

            XElement server = new XElement(Constants.XML_ServerUrl); server.SetValue(ServerUrl); conn.Add(server);
            XElement org = new XElement(Constants.XML_OrgName); org.SetValue(OrgName); conn.Add(org);
            XElement login = new XElement(Constants.XML_UserLogin); login.SetValue(UserLogin); conn.Add(login);
            XElement domain = new XElement(Constants.XML_UserDomain); domain.SetValue(UserDomain); conn.Add(domain);
            XElement pwd = new XElement(Constants.XML_SecurePassword);
            // Without savePassword an empty element is written, and Load turns that into an empty
            // UserPassword, so the password has to be supplied again after reloading.
            if (savePassword)
            {
                // Stored as the Base64 text returned by Encryption.TripleDESEncrypt. Load reverses
                // it with TripleDESDecrypt.
                pwd.SetValue(Encryption.TripleDESEncrypt(UserPassword));
            }
            else
            {
                pwd.SetValue(String.Empty);
            }
            conn.Add(pwd);
            // Timeout is stored as minutes in text form, e.g. 90 seconds becomes "1.5", which Load
            // turns back into a TimeSpan with Double.Parse.
            XElement time = new XElement(Constants.XML_Timeout); time.SetValue(ServiceTimeout.TotalMinutes.ToString()); conn.Add(time);
            XElement sourceConnType = new XElement(Constants.XML_SourceConnectionType); sourceConnType.SetValue(SourceConnectionType.ToString()); conn.Add(sourceConnType);
            XElement solutionsFolder = new XElement(Constants.XML_SolutionFolder); solutionsFolder.SetValue(SolutionsFolder); conn.Add(solutionsFolder);
            XElement type = new XElement(Constants.XML_ConnType); type.SetValue(ConnectionMode.ToString()); conn.Add(type);

            if (IsTarget)
            {
                File.WriteAllText(TARGETCONFIG_FILE_PATH, conn.ToString());
            }
            else
            {
                File.WriteAllText(SOURCECONFIG_FILE_PATH, conn.ToString());
            }

            // Marks the settings as present, so a later GetOrganizationService call builds a
            // proxy.
            _isLoaded = true;
        }

        /// <summary>
        /// Reads the file for the current role and copies each element found onto its property.
        /// Missing elements leave the matching property as it was, and an empty file is treated
        /// like a missing one.
        /// </summary>
        private void Load()
        {
            String s = string.Empty;
            if (IsTarget && File.Exists(TARGETCONFIG_FILE_PATH))
            {
                s = File.ReadAllText(TARGETCONFIG_FILE_PATH);
            }
            else if (!IsTarget && File.Exists(SOURCECONFIG_FILE_PATH))
            {
                s = File.ReadAllText(SOURCECONFIG_FILE_PATH);
            }

            if (!String.IsNullOrEmpty(s))
            {
                XElement conn = XElement.Parse(s);

                XElement server = conn.Element(Constants.XML_ServerUrl);
                if (server != null) ServerUrl = server.Value;
                XElement org = conn.Element(Constants.XML_OrgName);
                if (org != null) OrgName = org.Value;
                XElement login = conn.Element(Constants.XML_UserLogin);
                if (login != null) UserLogin = login.Value;
                XElement domain = conn.Element(Constants.XML_UserDomain);
                if (domain != null) UserDomain = domain.Value;
                XElement pwd = conn.Element(Constants.XML_SecurePassword);
                // Only a non-empty value is decrypted. An absent or empty element clears
                // UserPassword.
                if (pwd != null && !String.IsNullOrEmpty(pwd.Value))
                {
                    UserPassword = Encryption.TripleDESDecrypt(pwd.Value);
                }
                else
                {
                    UserPassword = String.Empty;
                }
                XElement type = conn.Element(Constants.XML_ConnType);
                if (type != null && !String.IsNullOrEmpty(type.Value))
                {
                    ConnectionType parsedConnType = ConnectionType.Default;
                    // The success flag of TryParse is not checked, so ConnectionMode takes
                    // whatever value TryParse outputs. A missing or empty element keeps the
                    // current mode.
                    Enum.TryParse<ConnectionType>(type.Value, out parsedConnType);
                    ConnectionMode = parsedConnType;
                }

                XElement sourceType = conn.Element(Constants.XML_SourceConnectionType);
                if (sourceType != null && !String.IsNullOrEmpty(sourceType.Value))
                {
                    SourceType parsedSourceType = SourceType.CRM;
                    Enum.TryParse<SourceType>(sourceType.Value, out parsedSourceType);
                    SourceConnectionType = parsedSourceType;
                }
                
                XElement timeout = conn.Element(Constants.XML_Timeout);
                if (timeout != null)
                {
                    if (String.IsNullOrEmpty(timeout.Value))
                    {
                        ServiceTimeout = TimeSpan.FromMinutes(5);
                    }
                    else
                    {
                        // Double.Parse throws on non-numeric text, and that exception propagates
                        // out of Load and the constructor that called it.
                        ServiceTimeout = TimeSpan.FromMinutes(Double.Parse(timeout.Value));
                    }
                }
                XElement solutionsFolder = conn.Element(Constants.XML_SolutionFolder);
                if (solutionsFolder != null)
                {
                    SolutionsFolder = solutionsFolder.Value;
                }

                // Only set when the file had content, which is what lets the following
                // GetOrganizationService call build a proxy.
                _isLoaded = true;
            }
        }

        /// <summary>
        /// Deletes both the source and the target file regardless of IsTarget. The in-memory
        /// properties and _isLoaded are left unchanged.
        /// </summary>
        public void ClearSavedInfo()
        {
            if (File.Exists(SOURCECONFIG_FILE_PATH))
                File.Delete(SOURCECONFIG_FILE_PATH);
            if (File.Exists(TARGETCONFIG_FILE_PATH))
                File.Delete(TARGETCONFIG_FILE_PATH);
        }

        /// <summary>
        /// Checks the Connection's validity and sets the connection status and ID
        /// </summary>
        /// <returns></returns>
        public String TestConnection()
        {
            String message = String.Empty;
            try
            {
                // Cleared first, so a failed test never leaves an OrganizationId from an earlier
                // success.
                _organizationId = Guid.Empty;
                try
                {
                    // Builds a fresh proxy from the current properties instead of reusing
                    // CrmOrganizationService, so edits made after construction are what gets
                    // tested. A null proxy makes Execute throw a NullReferenceException, which the
                    // last inner catch reports.
                    IOrganizationService conn = GetOrganizationService();
                    WhoAmIRequest req = new WhoAmIRequest();
                    WhoAmIResponse resp = (WhoAmIResponse)conn.Execute(req);

                    _organizationId = resp.OrganizationId;
                    IsConnected = true;
                    message = Constants.Message_Success;
                }
                catch (MessageSecurityException ex)
                {
                    IsConnected = false;
                    // When the security exception wraps another, the inner message is shown
                    // because it usually names the concrete cause.
                    if (ex.InnerException != null)
                    {
                        message =
                            String.Format("Security Error : {0}", ex.InnerException.Message);
                    }
                    else
                    {
                        message =
                            String.Format("Security Error : {0}", ex.Message);
                    }
                }
                catch (FaultException<OrganizationServiceFault> ex)
                {
                    IsConnected = false;
                    // Server-side faults report the message from the fault detail rather than the
                    // exception text.
                    message =
                        "Error (Org Serivce) : " + ex.Detail.Message;
                }
                catch (Exception ex)
                {
                    IsConnected = false;
                    message =
                        "Error  : " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                message =
                    "Generic Error  : " + ex.Message;
            }

            return message;
        }

        /// <summary>
        /// Gets the CRM Organization Service
        /// </summary>
        /// <returns></returns>
        public IOrganizationService GetOrganizationService()
        {
            if (_isLoaded)
            {
                OrganizationServiceProxy organizationService;
                ClientCredentials credentials = new ClientCredentials();

                try
                {
                    // Changes ServerUrl itself so the endpoint can be appended, e.g. "srv" becomes
                    // "srv/" and the CrmOnline or ADFS URL becomes
                    // "srv/XrmServices/2011/Organization.svc". A null ServerUrl throws here and
                    // ends in the catch, giving null.
                    if (!ServerUrl.EndsWith("/"))
                        ServerUrl = ServerUrl + "/";
                    if (ConnectionMode == ConnectionType.CrmOnline)
                    {
                        // User name and password go in the client credentials, and the device
                        // credentials from DeviceIdManager are passed as the proxy's fourth
                        // argument. OrgName is not part of this URL.
                        ClientCredentials deviceCredentials = DeviceIdManager.LoadOrRegisterDevice();
                        credentials.UserName.UserName = UserLogin;
                        credentials.UserName.Password = UserPassword;
                        Uri organizationUri = new
                            Uri(String.Format("{0}{1}", ServerUrl, SERVICE_PATH));
                        organizationService = new OrganizationServiceProxy(organizationUri, null, credentials, deviceCredentials);
                    }
                    else if (ConnectionMode == ConnectionType.ADFS)
                    {
                        Uri organizationUri = new Uri(String.Format("{0}{1}", ServerUrl, SERVICE_PATH));
                        ClientCredentials myClientCredentials = new ClientCredentials();
                        // Starts from the process's default network credentials with impersonation
                        // allowed. User name and password are added only when a login is set.
                        myClientCredentials.Windows.ClientCredential = CredentialCache.DefaultNetworkCredentials;
                        myClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
                        if (!String.IsNullOrEmpty(UserLogin))
                        {
                            myClientCredentials.UserName.UserName = UserLogin;
                            myClientCredentials.UserName.Password = UserPassword;
                        }

                        organizationService = new OrganizationServiceProxy(organizationUri, null, myClientCredentials, null);
                    }

                    else
                    {
                        // Every other mode puts OrgName in the path, e.g. "srv/" and "Org" give
                        // "srv/Org/XrmServices/2011/Organization.svc".
                        Uri organizationUri = new
                            Uri(String.Format("{0}{1}/{2}", ServerUrl, OrgName, SERVICE_PATH));

                        // Windows credentials are picked in this order: login with domain, login
                        // without domain, or the process's default network credentials when the
                        // login is empty.
                        if (!String.IsNullOrEmpty(UserLogin))
                        {
                            if (!String.IsNullOrEmpty(UserDomain))
                            {
                                credentials.Windows.ClientCredential =
                                    new NetworkCredential(UserLogin, UserPassword, UserDomain);
                            }
                            else
                            {
                                credentials.Windows.ClientCredential =
                                    new NetworkCredential(UserLogin, UserPassword);
                            }
                        }
                        else
                        {
                            credentials.Windows.ClientCredential = CredentialCache.DefaultNetworkCredentials;
                        }
                        organizationService = new OrganizationServiceProxy(organizationUri, null, credentials, null);
                    }

                    // ProxyTypesBehavior lets the proxy return early-bound entity classes. The
                    // proxy timeout is taken from ServiceTimeout.
                    organizationService.ServiceConfiguration.CurrentServiceEndpoint.Behaviors.Add(new ProxyTypesBehavior());
                    organizationService.Timeout = ServiceTimeout;

                    return organizationService;
                }
                catch
                {
                    // Any failure while building the proxy is swallowed and reported as null, so
                    // callers have to check for null.
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
