/*
 * Integration tests for EventSyncUtility, which talks to the local WCF services opened by
 * WebServices and closed at the end of each using block. Settings builds a listener configuration
 * whose PVX, working and save folders are under the test's own temporary root, and writes an INI
 * file there so the path checks pass. One WebServices overload takes a callback on the data
 * folder, and another hosts a test-defined service in place of the defaults. The tests check the
 * files written, the launch log, and the data the services store.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using MFIntegrationEntity.Billing;
using MFIntegrationEntity.Event;
using MFWebServices;
using PelteDex;
using PelteDex.MFBillingWebService;
using Xunit;

namespace MFIntegration.Tests
{
    public class EventSyncTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own root folder.
        /// </summary>
        private readonly string _root = TempFolder.Create();

        private ListenerSettings Settings()
        {
            var settings = new ListenerSettings
            {
                MF_ID = 1001, EnableEventReg = true, EnableTeeTimes = true, Jonas_User = "EVENTS", Jonas_Pwd = "secret",
                Jonas_PVX_Path = Path.Combine(_root, "PVX"), Jonas_INI_Path = Path.Combine(_root, "PVX", "Jonas.ini"),
                Jonas_Working_Path = Path.Combine(_root, "Working"), Jonas_Local_Save_Path = Path.Combine(_root, "Save")
            };
            // This is the only location, with sales area EV and settlement code CHG. Clearing the
            // locations makes DownloadEvents fail later on.
            settings.Locations.Add(new Location { LocationType = "EventReg", SalesArea = "EV", SettlementCode = "CHG", AssignToUser = "EVENTS" });
            foreach (var dir in new[] { settings.Jonas_PVX_Path, settings.Jonas_Working_Path, settings.Jonas_Local_Save_Path })
            {
                Directory.CreateDirectory(dir);
            }
            // ValidatePaths passes only while this INI file exists.
            File.WriteAllText(settings.Jonas_INI_Path, "[JONAS]");
            return settings;
        }

        [Fact]
        public void DownloadEventsWritesJam2JonasFileAndLaunchesImport()
        {
            using (new WebServices(data =>
            {
                // a second slip under a reference number already sent replaces the first
                var file = Path.Combine(data, "EventIntegration.xml");
                var club = DataFile.Load<EventIntegrationData>(file);
                // The file is loaded a second time so that the copy is a separate object from the
                // chit already in the list before its covers are changed.
                var copy = DataFile.Load<EventIntegrationData>(file).Chits[0];
                copy.Chit.ChitHeader.Covers = "4";
                club.Chits.Add(copy);
                DataFile.Save(club, file);
            }))
            {
                var settings = Settings();
                // The minute is read both before and after the download, so the file name check
                // still passes if the clock crosses a minute boundary in between.
                var minute = DateTime.Now.ToString("yyyyMMddHHmm");
                var sync = new EventSyncUtility(settings);
                Assert.True(sync.DownloadEvents());

                var saved = Directory.GetFiles(settings.Jonas_Local_Save_Path).Single();
                Assert.True(Path.GetFileName(saved) == minute + ".xml" || Path.GetFileName(saved) == DateTime.Now.ToString("yyyyMMddHHmm") + ".xml");
                var jam2Jonas = new XmlSerializer(typeof(BillingDetailResponse), new XmlRootAttribute("Jam2Jonas"));
                var lists = (BillingDetailResponse)jam2Jonas.Deserialize(XDocument.Load(saved).CreateReader());
                // Only two chits are sent even though the data holds three, and 501-1001 comes
                // second.
                Assert.Equal(new[] { "501-1002", "501-1001" }, lists.Chits.Select(c => c.ChitHeader.ReferenceNumber));
                var first = lists.Chits[1];
                // Covers of 4 show that the edited copy was sent, not the original.
                Assert.Equal("4", first.ChitHeader.Covers);
                Assert.Equal("EV", first.ChitHeader.SalesArea);
                // The header takes the location's sales area, while each detail line keeps its own
                // item area.
                Assert.Equal(new[] { "EV", "BAR" }, first.ChitDetails.Select(d => d.ItemArea));
                Assert.Equal("EVENTS", lists.Parms.AssignChitsTo);
                Assert.Equal("CHG", lists.Parms.SettlementCode);

                var launch = File.ReadAllText(Path.Combine(settings.Jonas_Working_Path, "launch.log"));
                // The launch line joins the save folder and file name with a backslash and must
                // not contain the configured password.
                Assert.Contains("Event_Batch " + settings.Jonas_Local_Save_Path + "\\" + Path.GetFileName(saved), launch);
                Assert.DoesNotContain("secret", launch);

                // the slips were marked billed, so the next run has nothing to import
                Assert.True(new EventSyncUtility(settings).DownloadEvents());
                // The second run still reports success but writes no new file.
                Assert.Single(Directory.GetFiles(settings.Jonas_Local_Save_Path));

                settings.Locations.Clear();
                // With no locations configured, the download fails.
                Assert.False(new EventSyncUtility(settings).DownloadEvents());
            }
        }

        [Fact]
        public void DownloadTeeTimesAppendsRowsToWorkingPath()
        {
            using (var services = new WebServices())
            {
                var settings = Settings();
                // Rows are appended, so the line already in the file must survive ahead of them.
                var target = Path.Combine(settings.Jonas_Working_Path, "TT20261220.txt");
                File.WriteAllText(target, "EARLIER" + Environment.NewLine);
                Assert.True(new EventSyncUtility(settings).DownloadTeeTimes());
                Assert.Equal(new[] { "EARLIER", "T0800,1001,Ann Lee,18,GREEN FEE", "T0800,1002,Bo Ng,18,GREEN FEE" }, File.ReadAllLines(target));

                // each file is sent once
                var sync = new EventSyncUtility(settings);
                Assert.True(sync.DownloadTeeTimes());
                // The absence of a "Filename" message shows nothing was written on the second run,
                // and the line count stays at 3.
                Assert.DoesNotContain(sync._messages, m => m.StartsWith("Filename"));
                Assert.Equal(3, File.ReadAllLines(target).Length);
            }
        }

        /// <summary>
        /// The name matches the event integration contract, so the generated client can call this
        /// test class.
        /// </summary>
        [ServiceContract(Name = "IFennotraEventIntegrationService")]
        public interface ITeeTimesFiles
        {
            [OperationContract]
            TeeTimesFileDownloadResponse GetTeeTimesFileContent(int clubID, string fileType, string machineName);
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class OutsideFolderFiles : ITeeTimesFiles
        {
            public TeeTimesFileDownloadResponse GetTeeTimesFileContent(int clubID, string fileType, string machineName)
            {
                // The file name contains .., which would resolve out of the working folder.
                return new TeeTimesFileDownloadResponse { Files = new[] { new EventIntegrationFile { FileName = "..\\Outside", Content = new[] { "ROW" } } } };
            }
        }

        [Fact]
        public void DownloadTeeTimesSkipsFileNameLeavingFolder()
        {
            using (new WebServices(new OutsideFolderFiles(), typeof(ITeeTimesFiles)))
            {
                var sync = new EventSyncUtility(Settings());
                // WebServices hosts the custom service under its class name, so the client is
                // pointed at that address.
                sync.Client = new JonasEventIntegrationServiceClient(new BasicHttpBinding(), new EndpointAddress(WebServices.BaseAddress + "OutsideFolderFiles"));
                Assert.True(sync.DownloadTeeTimes());
                Assert.Contains("Skipping file with invalid name: ..\\Outside", sync._messages);
                // Outside.txt would land in the test root, the parent of the working folder. It
                // must not appear, yet the download still reports success.
                Assert.False(File.Exists(Path.Combine(_root, "Outside.txt")));
            }
        }

        [Fact]
        public void DownloadBookingReservationsWritesFilesToCurrentDirectory()
        {
            using (new WebServices())
            {
                // Booking files are written to the current directory, so it is set to the root
                // first.
                Directory.SetCurrentDirectory(_root);
                Assert.True(new EventSyncUtility(Settings()).DownloadBookingReservations());
                Assert.Equal(new[] { "R1,1001,Tennis Court 1,60,COURT FEE" }, File.ReadAllLines(Path.Combine(_root, "BK20261220.txt")));
            }
        }

        [Fact]
        public void GetEventsReturnsEventsInRange()
        {
            using (new WebServices())
            {
                var events = new EventSyncUtility(Settings()).GetEvents(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
                Assert.Single(events);
                // Events are keyed by event id, with the event name as the value.
                Assert.Equal("Holiday Dinner Dance", events["501"]);
            }
        }

        [Fact]
        public void AuthorizeUserAcceptsOnlyTheAdmin()
        {
            using (new WebServices())
            {
                var sync = new EventSyncUtility(Settings());
                var admin = sync.AuthorizeUser("admin", "club-admin");
                Assert.True(admin.success);
                Assert.Equal(7, admin.AdminID);
                Assert.Equal("Club Administrator", admin.Name);
                Assert.Equal("Sample Country Club", admin.ClubName);
                Assert.True(admin.EnableTeeTimes);
                // A wrong password gives success false rather than an exception.
                Assert.False(sync.AuthorizeUser("admin", "wrong").success);
            }
        }

        [Fact]
        public void UpdateRegistrationAsPaidSetsStatus()
        {
            using (var services = new WebServices())
            {
                var sync = new EventSyncUtility(Settings());
                Assert.True(sync.UpdateRegistrationAsPaid(9001, true).Success);
                Assert.True(sync.UpdateRegistrationAsPaid(9002, false).Success);
                // An unknown registration id fails with a message naming the id rather than
                // throwing.
                var unknown = sync.UpdateRegistrationAsPaid(1, true);
                Assert.False(unknown.Success);
                Assert.Equal("Unknown registration 1", unknown.Message);

                var data = DataFile.Load<EventIntegrationData>(Path.Combine(services.DataFolder, "EventIntegration.xml"));
                Assert.Equal(new[] { "BILLED", "PAID" }, data.Registrations.Select(r => r.Status));
            }
        }

        [Fact]
        public void LoadEventRegChitsForOneEvent()
        {
            using (new WebServices())
            {
                var sync = new EventSyncUtility(Settings());
                var location = Settings().Locations[0];
                // DateTime.MinValue together with an event id loads only that event's chits, and
                // their sales area comes from the data rather than from the location.
                var chits = sync.LoadEventRegChits(location, DateTime.MinValue, 502);
                Assert.Equal("502-1001", chits.Single().ChitHeader.ReferenceNumber);
                Assert.Equal("GOLF", chits[0].ChitHeader.SalesArea);
                // Loading chits also fills BillingParms from the location.
                Assert.Equal("CHG", sync.BillingParms.SettlementCode);

                var byDate = sync.LoadEventRegChits(location, new DateTime(2026, 12, 20));
                Assert.Equal(new[] { "501-1001", "501-1002" }, byDate.Select(c => c.ChitHeader.ReferenceNumber));
                // Asking again for the same date returns nothing.
                Assert.Empty(sync.LoadEventRegChits(location, new DateTime(2026, 12, 20)));
            }
        }

        [Fact]
        public void ChitFilesSaveLoadArchiveAndRestore()
        {
            // The Downloads and Archive folders are resolved against the current directory.
            Directory.SetCurrentDirectory(_root);
            Directory.CreateDirectory(Path.Combine(_root, "Downloads"));
            Directory.CreateDirectory(Path.Combine(_root, "Archive"));
            var sync = new EventSyncUtility(Settings());
            var chit = BillingCHIT.CreateCHIT("R-7", "1001", "Ann Lee", "2", "7", 1);
            chit.ChitDetails.Add(new ChitDetail("EV", "DINNER", "2", "65.00", "1", ""));
            var download = Path.Combine(_root, "Downloads", "R-7.xml");
            sync.SaveChitFile(chit, download);
            var loaded = sync.LoadChitFile(download);
            Assert.Equal("Ann Lee", loaded.ChitHeader.MemberName);
            Assert.Equal("DINNER", loaded.ChitDetails[0].SalesItem);
            // A missing file gives an empty chit, not null and not an exception.
            Assert.Null(sync.LoadChitFile(Path.Combine(_root, "none.xml")).ChitHeader.ReferenceNumber);

            // Deleting moves the download into Archive, and restoring moves it back.
            sync.DeleteDownloadFile(chit);
            Assert.False(File.Exists(download));
            Assert.True(File.Exists(Path.Combine(_root, "Archive", "R-7.xml")));
            sync.RestoreDownloadFile(chit);
            Assert.True(File.Exists(download));

            // A reference number with .. segments must not reach files outside Downloads, so the
            // real download stays in place.
            var outside = BillingCHIT.CreateCHIT("..\\..\\R-7", "1001", "", "1", "8", 1);
            sync.DeleteDownloadFile(outside);
            Assert.True(File.Exists(download));
        }

        [Fact]
        public void ValidatePathsFailsForMissingPath()
        {
            var settings = Settings();
            Assert.True(new EventSyncUtility(settings).ValidatePaths());
            // Removing only the INI file is enough to make validation fail.
            File.Delete(settings.Jonas_INI_Path);
            Assert.False(new EventSyncUtility(settings).ValidatePaths());
        }

        [Fact]
        public void LaunchListenerUsesConfiguredArgumentAndManualMode()
        {
            var settings = Settings();
            // The [CHITFILE] placeholder is replaced by the chit file name, as the expected line
            // below shows.
            settings.Jonas_Argument = "Event_Batch -f [CHITFILE] -q";
            new EventSyncUtility(settings).LaunchListener("chits.xml", false, "CLERK");
            var line = File.ReadAllLines(Path.Combine(settings.Jonas_Working_Path, "launch.log")).Single();
            // The line must end with the tab-separated launch fields, the user that was passed in,
            // and the argument with the file name substituted.
            Assert.EndsWith("\tGJC00;POS_LAUNCH\tCLERK\tPELNONO -f chits.xml -q", line);
        }
    }
}
