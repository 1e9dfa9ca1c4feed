/*
 * Runs the roster sync provider against the local web services from WebServices and checks its
 * results by reading the files those services and the provider write. Each test builds a provider
 * with the Provider helper and calls Sync. It then inspects the uploaded roster data, the sync log
 * under its own temporary root, the MFStatus.xml status file and the encrypted updates file. xUnit
 * builds a new instance for every test, so the constructor gives each test fresh Logs and Updates
 * folders and removes the status file left by the previous test. The status file sits in the
 * shared base directory, which is why tests must not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using MFIntegrationEntity.Roster;
using MFUtility.Utility;
using MFWebServices;
using PelteDex;
using Xunit;

namespace MFIntegration.Tests
{
    public class RosterSyncTests
    {
        /// <summary>
        /// Unique temporary folder per test instance; the Logs and Updates folders used by the
        /// provider live under it, so no test sees another's logs or updates file.
        /// </summary>
        private readonly string _root = TempFolder.Create();
        private readonly string _logs;
        /// <summary>
        /// Unlike _root, this path is the same for every test, so the constructor deletes it and
        /// SetupModeSkipsRoster writes it before syncing.
        /// </summary>
        private readonly string _statusFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MFStatus.xml");

        public RosterSyncTests()
        {
            // The trailing separator lets callers append file names directly, as in _logs +
            // "MFRosterSync.log".
            _logs = Path.Combine(_root, "Logs") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_logs);
            // File.Delete does not throw when the file is absent, so the first test run needs no
            // existence check.
            File.Delete(_statusFile);
        }

        /// <summary>
        /// Every provider gets company "01", club "CLUB1001" and an Updates folder under _root; a
        /// null proxy falls back to a real CHOProxyInteractor for company "01".
        /// </summary>
        private MFSyncProvider Provider(string product = "JCM", ICHOProxyInteractor proxy = null)
        {
            return new MFSyncProvider(proxy ?? new CHOProxyInteractor("01"), new MFJonasRosterSyncServiceInteractor(product, "CLUB1001"),
                "01", 5, Path.Combine(_root, "Updates"), product, "12", "CLUB1001", _logs);
        }

        /// <summary>
        /// Reads the whole sync log, which accumulates across syncs in one test unless it is
        /// truncated, as JcmSyncUploadsOnlyChangedMembers does.
        /// </summary>
        private string Log()
        {
            return File.ReadAllText(_logs + "MFRosterSync.log");
        }

        private static RosterSyncData Roster(WebServices services)
        {
            return DataFile.Load<RosterSyncData>(Path.Combine(services.DataFolder, "RosterSync.xml"));
        }

        private static string[] Uploaded(WebServices services)
        {
            // Sorted so the assertions compare member numbers independent of upload order; an
            // empty roster gives an empty array.
            return Roster(services).Members.Select(m => m.MembershipData.Member.MemberNumber).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Load, edit and save in place; used as the prepareData callback so the services open on
        /// already altered sample data.
        /// </summary>
        private static void EditData<T>(string folder, string file, Action<T> edit)
        {
            var path = Path.Combine(folder, file);
            var data = DataFile.Load<T>(path);
            edit(data);
            DataFile.Save(data, path);
        }

        [Fact]
        public void JcmSyncUploadsOnlyChangedMembers()
        {
            using (var services = new WebServices())
            {
                // Taken before Sync so the stored LastSend can be checked as written by this run.
                var before = DateTime.Now;
                var provider = Provider();
                Assert.True(provider.Sync());
                Assert.Equal(new[] { "1001", "1002", "1003" }, Uploaded(services));
                // The sample photo is copied from Photos/ann.jpg to Images/1001.jpg without any
                // queued photo request.
                Assert.Empty(provider.MemberPhotoRequests);
                Assert.Equal(File.ReadAllBytes(Path.Combine(services.DataFolder, "Photos", "ann.jpg")),
                             File.ReadAllBytes(Path.Combine(services.DataFolder, "Images", "1001.jpg")));

                var proxy = DataFile.Load<ProxyData>(Path.Combine(services.DataFolder, "Proxy.xml"));
                // The cell phone for 1002 in the proxy data shows that updates received from MF
                // were pushed to the proxy service.
                Assert.Equal("555-0102", proxy.Members.Single(m => m.Member.MemberNumber == "1002").Member.CellPhone);

                var status = DataFile.Load<MFSyncStatus>(_statusFile);
                Assert.True(status.LastSend >= before);
                // The status times must be ordered: receive and import come no earlier than send.
                Assert.True(status.LastReceive >= status.LastSend);
                Assert.True(status.LastImport >= status.LastSend);
                Assert.Contains("Get Updates from MF: Done;", status.LastStatus);

                var updatesFile = File.ReadAllText(Path.Combine(_root, "Updates", "RosterUpdates.xml"));
                // No '<' means the updates file is not stored as plain XML; decrypting it gives a
                // dictionary keyed by member number.
                Assert.DoesNotContain("<", updatesFile);
                var previous = XmlHelper.Deserialize<string, Members>(CryptographyUtility.Decrypt(updatesFile));
                Assert.Equal(new[] { "1001", "1002", "1003" }, previous.Keys.OrderBy(k => k));

                // the accounting side changes one member; the next sync uploads only that one
                var change = new MemberUpdate { MemberNumber = "1001", CompanyCode = "01" };
                change.EntityUpdates.Add(new EntityUpdate { EntityType = "Member", EntityId = "1001" });
                change.EntityUpdates[0].EntityValues.Add(new EntityValue("FirstName", "Anne", "FirstName"));
                // Sent as a MemberUpdates request, the same element that UpdatesFailingProxy
                // intercepts.
                new CHOProxyInteractor("01").Request(XmlHelper.Serialize(new[] { change }.ToList(), "MemberUpdates"));
                // Blanks the log so the "1 Updates to Send" check below sees only the second sync.
                File.WriteAllText(_logs + "MFRosterSync.log", "");

                // A new provider, so what was sent before comes from what the first run persisted,
                // not from the first instance's memory.
                Assert.True(Provider().Sync());
                Assert.Contains("1 Updates to Send", Log());
                Assert.Equal("Anne", Roster(services).Members.Single(m => m.MembershipData.Member.MemberNumber == "1001").MembershipData.Member.FirstName);
            }
        }

        [Fact]
        public void RefusedConnectionUploadsNothing()
        {
            // The service's club identifier no longer matches CLUB1001, so the service refuses the
            // connection.
            using (var services = new WebServices(data => EditData<RosterSyncData>(data, "RosterSync.xml", r => r.ClubIdentifier = "OTHER")))
            {
                Assert.False(Provider().Sync());
                Assert.Empty(Uploaded(services));
                Assert.Contains("Unknown club CLUB1001", Log());

                // past the connection check the upload is refused, and LastSend stays
                var before = DateTime.Now;
                Assert.False(Provider().Sync(true));
                Assert.Empty(Uploaded(services));
                // LastSend must stay earlier than this call, because the refused upload must not
                // advance it.
                Assert.True(DataFile.Load<MFSyncStatus>(_statusFile).LastSend < before);
            }
        }

        /// <summary>
        /// The proxy service, but a request that applies member updates fails.
        /// </summary>
        private class UpdatesFailingProxy : ICHOProxyInteractor
        {
            /// <summary>
            /// Real interactor that receives every call except member update requests.
            /// </summary>
            private readonly CHOProxyInteractor _proxy = new CHOProxyInteractor("01");

            public string Request(string inputXml)
            {
                // Matches on the serialized root element, so any request carrying member updates
                // fails with a timeout.
                if (inputXml.Contains("<MemberUpdates"))
                {
                    throw new TimeoutException("No answer");
                }
                return _proxy.Request(inputXml);
            }

            public string GetLastRosterUpdate(DateTime dateTime) { return _proxy.GetLastRosterUpdate(dateTime); }
            public string GetProfileSettings() { return _proxy.GetProfileSettings(); }
            public string GetStatementDetailedRecordCount(string memberNumber, DateTime statementEndDate) { return _proxy.GetStatementDetailedRecordCount(memberNumber, statementEndDate); }
            public byte[] GetPhoto(string imageName, string imageType, DateTime endDate, string memberNumber) { return _proxy.GetPhoto(imageName, imageType, endDate, memberNumber); }
        }

        [Fact]
        public void FailedPushToProxyIsFetchedAgain()
        {
            using (var services = new WebServices())
            {
                var before = DateTime.Now;
                // The update push fails, so the sync reports failure.
                Assert.False(Provider("JCM", new UpdatesFailingProxy()).Sync());
                var status = DataFile.Load<MFSyncStatus>(_statusFile);
                // LastReceive stays before this run and LastImport stays at its default, so the
                // next sync asks for the same updates again.
                Assert.True(status.LastReceive < before);
                Assert.Equal(DateTime.MinValue, status.LastImport);
                Assert.Contains("Push to Proxy Service: Failed;", status.LastStatus);

                // With a working proxy the same update now reaches the proxy data, proving it was
                // fetched a second time.
                Assert.True(Provider().Sync());
                var proxy = DataFile.Load<ProxyData>(Path.Combine(services.DataFolder, "Proxy.xml"));
                Assert.Equal("555-0102", proxy.Members.Single(m => m.Member.MemberNumber == "1002").Member.CellPhone);
            }
        }

        [Fact]
        public void RequestFullUploadGivesFullSync()
        {
            // The service asks for a full upload through its own data file.
            using (var services = new WebServices(data => EditData<RosterSyncData>(data, "RosterSync.xml", r => r.RequestFullUpload = true)))
            {
                Assert.True(Provider().Sync());
                Assert.Contains("Performing a Full Sync", Log());
                // a full sync leaves out resigned members
                Assert.Equal(new[] { "1001", "1002" }, Uploaded(services));
                // The FullSync flag is cleared in the status after the full sync completes.
                Assert.False(DataFile.Load<MFSyncStatus>(_statusFile).FullSync);
            }
        }

        [Fact]
        public void MoreThanTenMembersGoInBatchesOfTen()
        {
            // Adds nine copies of the second sample member, numbered 201 to 209, giving 12 members
            // in all.
            using (var services = new WebServices(data => EditData<ProxyData>(data, "Proxy.xml", p =>
            {
                for (var i = 1; i <= 9; i++)
                {
                    // Serializing and deserializing gives an independent copy, so renumbering it
                    // leaves the original member untouched.
                    var copy = XmlHelper.Deserialize<Members>(XmlHelper.Serialize(p.Members[1].Members));
                    copy.MembershipData.Member.MemberNumber = "20" + i;
                    p.Members.Add(new StoredMember { Members = copy });
                }
            })))
            {
                Assert.True(Provider().Sync());
                // Twelve members make batch 1 with ten members and batch 2 with two, and no third
                // batch.
                Assert.Contains("Sending Batch 1", Log());
                Assert.Contains("Sending Batch 2", Log());
                Assert.DoesNotContain("Sending Batch 3", Log());
                Assert.Equal(12, Uploaded(services).Length);
            }
        }

        [Fact]
        public void EncoreSyncUsesJsonRequest()
        {
            // Sets the first member's first address location type to "7", which the uploaded
            // roster must keep.
            using (var services = new WebServices(data => EditData<ProxyData>(data, "Proxy.xml", p => p.Members[0].Member.Addresses[0].LocationType = "7")))
            {
                Assert.True(Provider("ENCORE").Sync());
                Assert.Contains("Performing Specialized Encore Sync", Log());
                // The custom action lookup finds no database in the tests and logs that, yet the
                // sync still succeeds.
                Assert.Contains("Unable to get Database Info", Log());
                Assert.Equal(new[] { "1001", "1002", "1003" }, Uploaded(services));
                var ann = Roster(services).Members.Single(m => m.MembershipData.Member.MemberNumber == "1001").MembershipData.Member;
                Assert.Equal("Springfield", ann.Addresses[0].City);
                Assert.Equal("7", ann.Addresses[0].LocationType);
                Assert.Equal("ann@club.test", ann.Emails[0].EmailAddress);
            }
        }

        [Fact]
        public void SetupModeSkipsRoster()
        {
            using (var services = new WebServices())
            {
                // Written before Sync so the provider starts in setup mode.
                DataFile.Save(new MFSyncStatus { SetupMode = true }, _statusFile);
                Assert.True(Provider().Sync());
                Assert.Contains("Skipping Roster Sync: Setup Mode is Enabled", Log());
                // The roster is skipped, but the configuration is still uploaded, as the check on
                // UploadedConfiguration shows.
                Assert.Empty(Uploaded(services));
                var uploaded = DataFile.Load<UploadedConfiguration>(Path.Combine(services.DataFolder, "UploadedConfiguration.xml"));
                Assert.Equal("Active", uploaded.Configuration.Configuration.Statuses[0].Description);
            }
        }

        [Fact]
        public void ProxyReadsAndImageSave()
        {
            using (new WebServices())
            {
                var provider = Provider();
                Assert.Equal(new[] { "1001", "1002", "1003", "1004" }, provider.GetAllMembers().AllCompanyMembers.AllMembers);
                Assert.Equal("Full Member", provider.GetMetaData().Configuration.Types[0].Description);
                Assert.Equal("Lee", provider.GetMemberInfoFromJonas("1001").MembershipData.Member.LastName);
                // An unknown member number gives null rather than an exception.
                Assert.Null(provider.GetMemberInfoFromJonas("9999"));

                // Asking for updates since one day ago yields exactly one sample update.
                var update = provider.GetMFUpdates(DateTime.Now.AddDays(-1)).Single();
                Assert.Equal("Update", update.Action);
                Assert.Equal("01", update.CompanyCode);

                // Saving the same name twice must overwrite: the second, shorter content is what
                // remains on disk.
                provider.SaveImage("photo.jpg", new byte[] { 0xFF, 0xD8, 1, 2, 3, 4, 5, 6 });
                var saved = provider.SaveImage("photo.jpg", new byte[] { 0xFF, 0xD8, 9 });
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "photo.jpg"), saved);
                Assert.Equal(new byte[] { 0xFF, 0xD8, 9 }, File.ReadAllBytes(saved));
                // The image lands in the shared base directory, not the per-test root, so it is
                // removed here.
                File.Delete(saved);
            }
        }

        [Fact]
        public void CheckMemberDataSkipsMissingNameAndResigned()
        {
            var provider = Provider();
            var output = "";
            var member = new Members { MembershipData = new MembershipData() };
            member.MembershipData.Member.FirstName = "Ann";
            // Only a first name is set, so the name check rejects the member and sets output.
            Assert.False(provider.CheckMemberData("1", member, false, ref output));
            Assert.Equal("Skipping: Invalid Name (Missing either First or Last Name)", output);

            member.MembershipData.Member.LastName = "Lee";
            member.MembershipData.Member.DateResigned = "2020-01-31";
            Assert.False(provider.CheckMemberData("1", member, false, ref output));
            Assert.Equal("Skipping: Resigned Member", output);
            // The third argument lets a resigned member through.
            Assert.True(provider.CheckMemberData("1", member, true, ref output));
            member.MembershipData.Member.DateResigned = DateTime.Now.AddDays(30).ToString("s");
            // A resignation date 30 days ahead is not yet treated as resigned.
            Assert.True(provider.CheckMemberData("1", member, false, ref output));
        }

        [Fact]
        public void ResetUpdatesFileDeletesIt()
        {
            var provider = Provider();
            var file = Path.Combine(_root, "Updates", "RosterUpdates.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // An empty updates file must read as no previously updated members.
            File.WriteAllText(file, "");
            Assert.Empty(provider.GetPreviouslyUpdatedMembers(file));
            Assert.True(provider.ResetUpdatesFile());
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void CustomActionsWithoutDatabaseLogAndReturnEmpty()
        {
            // Without a database, the custom action providers return empty lists or false and
            // record the failure in Messages.
            var clubSelect = new ClubSelectCustomActionProvider();
            Assert.Empty(clubSelect.LoadAddressTypes("01"));
            var id = "stale";
            Assert.False(clubSelect.CheckMemberAddress("01", "1001-01", "Home", ref id));
            // The ref id is reset to an empty string on failure rather than keeping its old value.
            Assert.Equal("", id);
            Assert.Contains("Unable to get Database Info", clubSelect.Messages);

            var encore = new EncoreCustomActionProvider(_logs);
            Assert.Empty(encore.LoadAddressTypes("01"));
            id = "stale";
            Assert.False(encore.CheckMemberAddress("01", "1001", "1", ref id));
            Assert.Equal("", id);
            Assert.False(encore.CheckMemberEmailAddress("01", "1001", "1", ref id));
            Assert.False(encore.AddAddressesForMembersWithEmailAddresses("01"));
            Assert.Contains("Unable to get Database Info", encore.Messages);
            // The Encore provider also writes the failure to its own log in the given folder.
            Assert.Contains("Unable to get Database Info", File.ReadAllText(_logs + "EncoreCustomActions.log"));
        }
    }
}
