/*
 * Opens WCF service hosts for the tests on a fixed local port and closes them on dispose. The
 * default constructor copies the SampleData tree into a fresh temporary folder and lets the caller
 * edit that copy. Only then does it open the hosts on it. The other constructor hosts a single
 * given service object over BasicHttpBinding. The assembly attribute runs tests one at a time, as
 * they share port 8741.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using MFWebServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MFIntegration.Tests
{
    /// <summary>
    /// The replacement web services on 127.0.0.1, at the address of the tests' App.config, on a
    /// fresh copy of the sample data; or one given service at the base address plus its name.
    /// </summary>
    public sealed class WebServices : IDisposable
    {
        public const string BaseAddress = "http://127.0.0.1:8741/";
        public readonly string DataFolder = TempFolder.Create();
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public WebServices(Action<string> prepareData = null)
        {
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData"), DataFolder);
            if (prepareData != null)
            {
                // Runs before any host opens, so the services start on the edited data.
                prepareData(DataFolder);
            }
            _hosts = ServiceHosts.Open(DataFolder, BaseAddress);
        }

        public WebServices(object service, Type contract)
        {
            // This overload hosts the given instance itself rather than creating service instances
            // per call.
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, new BasicHttpBinding(), BaseAddress + service.GetType().Name);
            host.Open();
            _hosts.Add(host);
        }

        /// <summary>
        /// Recursive copy; File.Copy throws if a target exists, which a fresh folder avoids.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (var dir in Directory.GetDirectories(from))
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        public void Dispose()
        {
            foreach (var host in _hosts)
            {
                // Each host gets up to two seconds to close so the port is free for the next test.
                host.Close(TimeSpan.FromSeconds(2));
            }
        }
    }

    public static class TempFolder
    {
        public static string Create()
        {
            // The GUID in "N" format gives a unique folder under mftests, which is never deleted
            // here.
            var dir = Path.Combine(Path.GetTempPath(), "mftests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
