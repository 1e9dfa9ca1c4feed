/*
 * Runs the billing service and its worker and checks what they write to MFEventSync.log in the
 * test's base folder. The constructor creates the folders the service writes to and deletes the
 * log, so each test reads only its own lines. The first test runs the service from an unrelated
 * current directory while the local web services are open. The second test has eight threads log
 * through one worker at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MFBillingService;
using Xunit;

namespace MFIntegration.Tests
{
    public class BillingServiceTests
    {
        private readonly string _log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "MFEventSync.log");

        public BillingServiceTests()
        {
            foreach (var dir in new[] { "Logs", "Jonas\\Save", "Jonas\\Working" })
            {
                Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir));
            }
            // Logs is created first because File.Delete throws when the folder is missing, but not
            // when only the file is.
            File.Delete(_log);
        }

        /// <summary>
        /// The service as the service control manager runs it.
        /// </summary>
        private class Service : MFBillingService.MFBillingService
        {
            public void Start()
            {
                OnStart(new string[0]);
            }

            public void Stop()
            {
                OnStop();
            }
        }

        [Fact]
        public void ServiceStartedFromAnotherFolderRunsTheFirstSync()
        {
            using (new WebServices())
            {
                // The current directory becomes an empty temporary folder, while the log is still
                // read from the base directory.
                Directory.SetCurrentDirectory(TempFolder.Create());
                var service = new Service();
                service.Start();
                service.Stop();

                // The message is the second tab-separated field of each line, so a line with no
                // tab would throw here.
                var log = File.ReadAllLines(_log).Select(l => l.Split('\t')[1]).ToList();
                Assert.Contains("Event Registration", log);
                Assert.Contains("Transaction: 501-1001", log);
                // Nothing may be logged after the stop message.
                Assert.Equal("Service(s) stopping.", log.Last());
            }
        }

        [Fact]
        public void ConcurrentSyncsLogEveryLine()
        {
            var worker = new ServiceWorkerClass();
            var errors = new List<Exception>();
            // 8 threads of 100 lines each give the 800 lines counted below. Errors are gathered
            // under a lock because List is not thread-safe, and they are asserted on the test
            // thread.
            var threads = Enumerable.Range(0, 8).Select(t => new Thread(() =>
            {
                for (var i = 0; i < 100; i++)
                {
                    try
                    {
                        worker.LogServiceOutput("line " + i);
                    }
                    catch (Exception ex)
                    {
                        lock (errors) { errors.Add(ex); }
                    }
                }
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            Assert.Empty(errors);
            Assert.Equal(800, File.ReadAllLines(_log).Length);
        }
    }
}
