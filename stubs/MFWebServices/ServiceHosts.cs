// Part of the replacement web services (see Program.cs): opens one host a service.
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace MFWebServices
{
    public static class ServiceHosts
    {
        /// <summary>
        /// Opens each service at the base address plus its name, on data read from the folder.
        /// </summary>
        public static List<ServiceHost> Open(string dataFolder, string baseAddress)
        {
            var hosts = new List<ServiceHost>();
            hosts.Add(Open(new EventIntegrationService(dataFolder), typeof(IFennotraEventIntegrationService), baseAddress + "EventIntegrationService"));
            hosts.Add(Open(new RosterSyncService(dataFolder), typeof(IRosterSyncService), baseAddress + "RosterSyncService"));
            hosts.Add(Open(new ProxyService(dataFolder), typeof(IService), baseAddress + "ProxyService"));
            return hosts;
        }

        private static ServiceHost Open(object service, Type contract, string address)
        {
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = 64 * 1024 * 1024 }, new Uri(address));
            host.Open();
            return host;
        }
    }
}
