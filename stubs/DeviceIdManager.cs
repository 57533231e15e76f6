// Stand-in for the CRM SDK sample helper DeviceIdManager, which registers this machine as a device
// with the Windows Live sign-in service for CRM Online connections. Sign-in services are not rebuilt
// here: this plain stand-in contacts nothing and hands out device credentials for this run.
using System;
using System.ServiceModel.Description;

namespace Microsoft.Crm.Services.Utility
{
    public static class DeviceIdManager
    {
        /// <summary>
        /// Returns the device credentials (no registration takes place)
        /// </summary>
        public static ClientCredentials LoadOrRegisterDevice()
        {
            ClientCredentials credentials = new ClientCredentials();
            credentials.UserName.UserName = "11" + Guid.NewGuid().ToString("N").Substring(0, 18);
            credentials.UserName.Password = Guid.NewGuid().ToString("N");
            return credentials;
        }
    }
}
