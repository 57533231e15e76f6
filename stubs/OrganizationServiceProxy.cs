// Stand-in for the CRM SDK's Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy, compiled into the
// program off Windows. The package's proxy cannot be constructed under Mono (its WCF metadata import
// is not implemented there), so this one posts each request to the organization URL as the XML that
// DataContractSerializer writes for the package's own request types, and reads the response (or the
// OrganizationServiceFault) the same way. Only the members that Connection and the helpers call work.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;

namespace Microsoft.Xrm.Sdk.Client
{
    public class OrganizationServiceProxy : IOrganizationService
    {
        private static readonly Type[] KnownTypes = typeof(WhoAmIRequest).Assembly.GetTypes()
            .Concat(typeof(OrganizationRequest).Assembly.GetTypes())
            .Where(t => t.IsPublic && !t.IsAbstract && (t.IsSubclassOf(typeof(OrganizationRequest)) || t.IsSubclassOf(typeof(OrganizationResponse))))
            .ToArray();

        private readonly Uri _organizationUri;

        public OrganizationServiceProxy(Uri uri, Uri homeRealmUri, ClientCredentials clientCredentials, ClientCredentials deviceCredentials)
        {
            _organizationUri = uri;
            ServiceConfiguration = new OrganizationServiceConfiguration();
            Timeout = TimeSpan.FromMinutes(2);
        }

        public OrganizationServiceConfiguration ServiceConfiguration { get; private set; }

        public TimeSpan Timeout { get; set; }

        public OrganizationResponse Execute(OrganizationRequest request)
        {
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(_organizationUri);
            web.Method = "POST";
            web.ContentType = "text/xml; charset=utf-8";
            web.Timeout = web.ReadWriteTimeout = (int)Timeout.TotalMilliseconds;
            using (Stream body = web.GetRequestStream())
            {
                new DataContractSerializer(typeof(OrganizationRequest), KnownTypes).WriteObject(body, request);
            }

            try
            {
                using (WebResponse response = web.GetResponse())
                using (Stream body = response.GetResponseStream())
                {
                    return (OrganizationResponse)new DataContractSerializer(typeof(OrganizationResponse), KnownTypes).ReadObject(body);
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.InternalServerError)
            {
                OrganizationServiceFault fault;
                using (Stream body = ex.Response.GetResponseStream())
                {
                    fault = (OrganizationServiceFault)new DataContractSerializer(typeof(OrganizationServiceFault)).ReadObject(body);
                }
                throw new FaultException<OrganizationServiceFault>(fault, new FaultReason(fault.Message));
            }
        }

        public EntityCollection RetrieveMultiple(QueryBase query)
        {
            return ((RetrieveMultipleResponse)Execute(new RetrieveMultipleRequest() { Query = query })).EntityCollection;
        }

        public Guid Create(Entity entity) { throw new NotSupportedException(); }
        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet) { throw new NotSupportedException(); }
        public void Update(Entity entity) { throw new NotSupportedException(); }
        public void Delete(string entityName, Guid id) { throw new NotSupportedException(); }
        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw new NotSupportedException(); }
        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The service configuration of the stand-in proxy: the endpoint that behaviors are added to
    /// </summary>
    public class OrganizationServiceConfiguration
    {
        public ServiceEndpoint CurrentServiceEndpoint { get; private set; }

        public OrganizationServiceConfiguration()
        {
            CurrentServiceEndpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(IOrganizationService)));
        }
    }
}
