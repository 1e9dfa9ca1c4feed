/*
 * Moves reservation data between a billing web service and local files used by an external
 * launcher. DownloadEvents is the event-registration path. It picks the EventReg location from
 * Settings and calls LoadEventRegChits, which fetches chits, fills missing sales areas, keeps one
 * chit per reference number and stores the response's Parms in BillingParms. It then writes
 * everything to one timestamped XML file, launches JonasAPI with that file and archives each
 * chit's download file. Booking and tee-time downloads write the service's text files to disk.
 * Errors and progress collect in _messages, and AddDebugMessage adds to it only when DebugMode is
 * set.
 */
using MFIntegrationEntity.Event;
using PelteDex.MFBillingWebService;
using MFUtility.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using MFIntegrationEntity.Billing;
using JonasAPI;
using MFIntegrationEntity;




namespace PelteDex
{
    public class EventSyncUtility
    {
        public bool DebugMode { get; set; }
        string _JCM = "JCM";
        /// <summary>
        /// Public and never cleared here, so it grows across calls; errors are added whatever
        /// DebugMode is.
        /// </summary>
        public List<string> _messages = new List<string>();
        public PelteDex.MFBillingWebService.JonasEventIntegrationServiceClient Client { get; set; }
        public ListenerSettings Settings { get; set; }

        /// <summary>
        /// Shared state: LoadEventRegChits writes it and DownloadEvents copies it into the file it
        /// writes, so a load must come first.
        /// </summary>
        public BillingParams BillingParms;

        #region *** Constructor ***
        /// <summary>
        /// The service client is built with its parameterless constructor, so its endpoint comes
        /// from configuration.
        /// </summary>
        public EventSyncUtility(ListenerSettings settings)
        {
            this.Settings = settings;
            Client = new PelteDex.MFBillingWebService.JonasEventIntegrationServiceClient();
        }
        #endregion
        
        #region *** Chit Download Functions ***
        private void AddDebugMessage(string msg)
        {
            if (this.DebugMode)
            {
                _messages.Add(msg);
            }
        }
        
        public List<BillingCHIT> LoadEventRegChits(MFIntegrationEntity.Event.Location eventRegLocation)
        {
            // With no clubcal_id and no date, the location's unbilled chits of every date are
            // fetched.
            return LoadEventRegChits(eventRegLocation, DateTime.MinValue);
        }

        /// <summary>
        /// Fetches chits for one club calendar id, or the location's chits. BillingParms is replaced
        /// only when the response carries Parms.
        /// </summary>
        public List<BillingCHIT> LoadEventRegChits(MFIntegrationEntity.Event.Location eventRegLocation, DateTime date, int clubcal_id = -1)
        {
            // Stays empty when the call throws or returns no chits, so the method then returns an
            // empty list.
            List<BillingCHIT> chitList = new List<BillingCHIT>();
            BillingDetailResponse result = null;

            try
            {
                // A positive id fetches that event's chits; otherwise the location's unbilled chits,
                // of the date when one is given, are fetched and marked billed so each is imported
                // once. A service failure is logged and treated as no data.
                if (clubcal_id > 0)
                {
                    result = Client.GetEventDataByClubCalID(Settings.MF_ID, clubcal_id, Environment.MachineName, false);
                }
                else if (date != DateTime.MinValue)
                {
                    result = Client.GetSpecificDateEventData(Settings.MF_ID, date, false, eventRegLocation.SalesArea, Environment.MachineName, true);
                }
                else
                {
                    result = Client.GetEventData(Settings.MF_ID, false, eventRegLocation.SalesArea, Environment.MachineName, true);
                }
            }
            catch (Exception ex)
            {
                result = null;
                _messages.Add("Error getting event data: " + ex.Message);
            }

            if (result != null && result.Parms != null)
            {
                // AssignChitsTo and SettlementCode are filled from the location only where the
                // service left them empty; values sent by the service take precedence.
                if (eventRegLocation != null)
                {
                    if (string.IsNullOrEmpty(result.Parms.AssignChitsTo))
                    {
                        result.Parms.AssignChitsTo = eventRegLocation.AssignToUser;
                    }
                    if (string.IsNullOrEmpty(result.Parms.SettlementCode))
                    {
                        result.Parms.SettlementCode = eventRegLocation.SettlementCode;
                    }
                }


                // When a response has no Parms, the earlier value stays, so a later DownloadEvents
                // can write Parms from a previous load.
                this.BillingParms = result.Parms;
            }

            if (result != null && result.Chits != null)
            {
                chitList = result.Chits;
            }


            // Holds at most one chit per reference number.
            List<BillingCHIT> chitFiles = new List<BillingCHIT>();


            foreach (BillingCHIT chit in chitList)
            {
                // Logged for every chit received, including duplicates dropped below.
                this._messages.Add(string.Format("Transaction: {0}", chit.ChitHeader.ReferenceNumber));

                // Only chits with an empty header sales area get their empty detail ItemArea
                // values filled. A chit whose header already has a sales area keeps its details as
                // sent, empty ones included.
                if (string.IsNullOrEmpty(chit.ChitHeader.SalesArea))
                {
                    chit.ChitHeader.SalesArea = eventRegLocation.SalesArea;
                    foreach (var detail in chit.ChitDetails)
                    {
                        if (string.IsNullOrEmpty(detail.ItemArea))
                        {
                            detail.ItemArea = eventRegLocation.SalesArea;
                        }
                    }
                }

                // A later chit with the same ReferenceNumber replaces the earlier one and moves to
                // the end. Example: references A, B, A give B, then the second A.
                var existing = chitFiles.Where(c => c.ChitHeader.ReferenceNumber == chit.ChitHeader.ReferenceNumber).Take(1)
                                        .SingleOrDefault();
                if (existing != null)
                {
                    chitFiles.Remove(existing);
                }

                chitFiles.Add(chit);
            }

            return chitFiles;
        }

        /// <summary>
        /// Moves the chit's ReferenceNumber.xml from Downloads under the current directory into
        /// Archive under the same name. Every exception is swallowed, so the caller cannot tell
        /// whether the file moved.
        /// </summary>
        public void DeleteDownloadFile(BillingCHIT chit)
        {
            try
            {
                string downloadPath = Environment.CurrentDirectory + "\\Downloads\\";
                string archivePath = Environment.CurrentDirectory + "\\Archive\\";

                string downloadFile = downloadPath + chit.ChitHeader.ReferenceNumber + ".xml";
                string archiveFile = archivePath + chit.ChitHeader.ReferenceNumber + ".xml";
                // A reference number that would resolve outside either folder, such as one
                // containing ..\, makes the method return without moving anything.
                if (!IsPathInFolder(downloadPath, downloadFile) || !IsPathInFolder(archivePath, archiveFile))
                {
                    return;
                }

                if (File.Exists(downloadFile))
                {
                    // File.Move throws when Archive already holds a file of that name; the
                    // exception is swallowed and the download file stays where it was.
                    File.Move(downloadFile, archiveFile);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reverse of DeleteDownloadFile: moves the archived file back into Downloads under the
        /// same guards, swallowing any failure.
        /// </summary>
        public void RestoreDownloadFile(BillingCHIT chit)
        {
            try
            {
                string downloadPath = Environment.CurrentDirectory + "\\Downloads\\";
                string archivePath = Environment.CurrentDirectory + "\\Archive\\";

                string downloadFile = downloadPath + chit.ChitHeader.ReferenceNumber + ".xml";
                string archiveFile = archivePath + chit.ChitHeader.ReferenceNumber + ".xml";
                if (!IsPathInFolder(downloadPath, downloadFile) || !IsPathInFolder(archivePath, archiveFile))
                {
                    return;
                }

                if (File.Exists(archiveFile))
                {
                    File.Move(archiveFile, downloadFile);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Both paths are made absolute and compared case-insensitively. The added trailing
        /// separator stops a sibling folder from matching. For folder C:\app\Downloads,
        /// C:\app\DownloadsOld\x.xml fails, and C:\app\Downloads\..\x.xml resolves to C:\app\x.xml
        /// and fails too.
        /// </summary>
        private static bool IsPathInFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString())) { baseFull += Path.DirectorySeparatorChar; }
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Overwrites fileName with the chit, serialized by its runtime type.
        /// </summary>
        public void SaveChitFile(BillingCHIT chitFile, string fileName)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(chitFile.GetType());
            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                serializer.Serialize(writer, chitFile);
            }
        }

        /// <summary>
        /// Returns an empty BillingCHIT when the file is missing; a malformed file makes
        /// Deserialize throw.
        /// </summary>
        public BillingCHIT LoadChitFile(string fileName)
        {
            BillingCHIT chit = new BillingCHIT();
            if (File.Exists(fileName))
            {
                using (StreamReader reader = new StreamReader(fileName))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(BillingCHIT));
                    chit = (BillingCHIT)serializer.Deserialize(reader);
                    reader.Close();
                }
            }
            return chit;
        }
        #endregion

        #region *** Reservation Retrieve Functions ***
        /// <summary>
        /// Maps each calendar event ID to its name for the date range; a null response or event
        /// list gives an empty table. Hashtable.Add throws on a repeated ID, and service exceptions
        /// are not caught here.
        /// </summary>
        public Hashtable GetEvents(DateTime startDate, DateTime endDate)
        {
            Hashtable result = new Hashtable();

            EventInfoResponse events = Client.GetEvents(Settings.MF_ID, startDate, endDate, System.Environment.MachineName);

            if (events != null)
            {
                if (events.CalendarEvents != null)
                {
                    foreach (CalendarEvent evt in events.CalendarEvents)
                    {
                        result.Add(evt.ID, evt.Name);
                    }
                }
            }

            return result;
        }
        #endregion

        #region *** Event Reg Functions ***
        public bool DownloadEvents()
        {
            bool result = false;
            string saveStr = "";

            Location eventRegLocation = null;
            // Only the first location whose LocationType is exactly EventReg, compared
            // case-sensitively, is used.
            foreach (Location l in Settings.Locations)
            {
                if (l.LocationType == "EventReg")
                {
                    eventRegLocation = l;
                    break;
                }
            }

            // The reason for this false result is kept only in DebugMode.
            if (eventRegLocation == null)
            {
                AddDebugMessage("No Event Reg Location - Terminating Process");
                return false;
            }


            BillingDetailResponse billingDetail = null;
            try
            {
                AddDebugMessage(string.Format("Getting Items for Billing - Event Registration"));
                // --- AREA PATH
                string usePath = Settings.Jonas_Local_Save_Path;
                if (!usePath.EndsWith("\\")) { usePath += "\\"; }

                // get items
                var chitFiles = LoadEventRegChits(eventRegLocation);

                // With no chits nothing is written or launched, and the method still returns true.
                if (chitFiles != null && chitFiles.Count > 0)
                {
                    // The file gets the Parms from the most recent load that returned them,
                    // together with the deduplicated chits.
                    billingDetail = new BillingDetailResponse();
                    billingDetail.Parms = BillingParms;
                    billingDetail.Chits = chitFiles;

                    // The file name has minute precision on a 24-hour clock.
                    usePath = usePath + DateTime.Now.ToString("yyyyMMddHHmm") + ".xml";

                    var xml = XmlHelper.Serialize(billingDetail, "Jam2Jonas");
                    AddDebugMessage(xml);
                    // StreamWriter overwrites, so two runs in the same minute leave only the
                    // second batch in this file.
                    using (StreamWriter file = new StreamWriter(usePath))
                    {
                        file.Write(xml);

                        result = true;
                    }

                    saveStr = usePath;
                }
            }
            catch (Exception ex)
            {
                _messages.Add("Error (Event Registration): " + ex.Message);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    _messages.Add(ex.StackTrace);
                }
                return false;
            }
            // Launching is outside the try, so an exception from the launcher reaches the caller
            // instead of becoming false.
            if (result)
            {
                // Launch JonasAPI...
                AddDebugMessage("Launching Listener Program");
                LaunchListener(saveStr, true);
            }

            // Each chit's download file is archived after the launch attempt, whether or not
            // ValidatePaths let the launcher run.
            if (billingDetail != null)
            {
                foreach (BillingCHIT chit in billingDetail.Chits)
                {
                    this.DeleteDownloadFile(chit);
                }
            }

            // True means the run finished, not that chits were found or the launcher ran.
            return true;
        }

        /// <summary>
        /// All four paths must be set and exist: the INI path must be a file and the other three
        /// must be directories. App name, user and password are not checked.
        /// </summary>
        public bool ValidatePaths()
        {
            if (string.IsNullOrEmpty(Settings.Jonas_PVX_Path))
            {
                return false;
            }
            if (string.IsNullOrEmpty(Settings.Jonas_INI_Path))
            {
                return false;
            }
            if (string.IsNullOrEmpty(Settings.Jonas_Working_Path))
            {
                return false;
            }
            if (string.IsNullOrEmpty(Settings.Jonas_Local_Save_Path))
            {
                return false;
            }
            if (!Directory.Exists(Settings.Jonas_PVX_Path))
            {
                return false;
            }
            if (!File.Exists(Settings.Jonas_INI_Path))
            {
                return false;
            }
            if (!Directory.Exists(Settings.Jonas_Working_Path))
            {
                return false;
            }
            if (!Directory.Exists(Settings.Jonas_Local_Save_Path))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// When ValidatePaths fails, nothing is launched and no message is logged.
        /// </summary>
        public void LaunchListener(string chitFile, bool isAutoProcess = true, string jonasUser = "")
        {
            if (ValidatePaths())
            {
                JonasAPI.clsLauncher loader = new JonasAPI.clsLauncher();
                loader.JonasPvxPath = Settings.Jonas_PVX_Path;
                loader.JonasINIPath = Settings.Jonas_INI_Path;
                loader.WorkingDirectory = Settings.Jonas_Working_Path;
                loader.JonasAppName = Settings.Jonas_App_Name;
                // An empty app name falls back to the fixed value below.
                if (string.IsNullOrEmpty(loader.JonasAppName))
                {
                    loader.JonasAppName = "GJC00;POS_LAUNCH";
                }
                loader.JonasUser = Settings.Jonas_User;
                if (!string.IsNullOrEmpty(jonasUser))
                {
                    loader.JonasUser = jonasUser;
                }
                loader.UserPwd = Settings.Jonas_Pwd;
                // A configured Jonas_Argument is a template whose [CHITFILE] token becomes the
                // file path; otherwise the argument is Event_Batch followed by the path.
                if (!string.IsNullOrEmpty(Settings.Jonas_Argument))
                {
                    loader.Argument = Settings.Jonas_Argument.Replace("[CHITFILE]", chitFile);
                }
                else
                {
                    loader.Argument = string.Format("Event_Batch {0}", chitFile);
                }

                // Manual processing swaps Event_Batch for PELNONO, which changes only arguments
                // that contain that text. Example: with no template and chitFile C:\save\a.xml,
                // the argument becomes PELNONO C:\save\a.xml.
                if (!isAutoProcess)
                {
                    loader.Argument = loader.Argument.Replace("Event_Batch", "PELNONO");
                }

                loader.WaitForExit = true;

                AddDebugMessage("Launching JonasAPI: " + loader.JonasUser);
                AddDebugMessage("Launching JonasAPI: " + chitFile);
                loader.Launch();
            }
        }

        /// <summary>
        /// Fields are copied only from a successful response, with Name taken from StatusMsg. A
        /// null or unsuccessful response returns the AdminAuthorization as its constructor left it.
        /// </summary>
        public AdminAuthorization AuthorizeUser(string username, string pwd)
        {
            AdminAuthorization result = new AdminAuthorization();

            var response = Client.AuthorizeUser(Settings.MF_ID, username, pwd);
            if (response != null)
            {
                if (response.Success)
                {
                    result.success = response.Success;

                    result.AdminID = response.Admin_ID;
                    result.Name = response.StatusMsg;
                    result.EnableEventReg = response.EnableEventReg;
                    result.EnableTeeTimes = response.EnableTeeTimes;
                    result.EnableAutoSettle = response.EnableAutoSettle;
                    result.AdminUrl = response.AdminUrl;
                    result.ClubName = response.ClubName;
                    result.CSMEmail = response.CSMEmail;

                }
            }
            return result;
        }

        /// <summary>
        /// markBilled sends BILLED instead of PAID. Success stays false when the service returns
        /// nothing; otherwise Success and Message come from the response.
        /// </summary>
        public BillingItemUpdate UpdateRegistrationAsPaid(int registrationID, bool markBilled)
        {
            BillingItemUpdate result = new BillingItemUpdate();
            result.Success = false;

            string status = "PAID";
            if (markBilled)
            {
                status = "BILLED";
            }

            var regResult = Client.UpdateEventRegistrationItem(Settings.MF_ID, registrationID, status, "1");
            if (regResult != null)
            {
                result.Success = regResult.UpdateSuccess;
                result.Message = regResult.StatusMsg;
            }
            return result;
        }
        #endregion

        #region *** Booking Retrieve Functions ***
        /// <summary>
        /// Writes each returned file to the process's current directory as FileName.txt, one line
        /// per Content row, replacing any earlier file of that name. Any exception, including a
        /// null response, returns false, and files written before it stay on disk.
        /// </summary>
        public bool DownloadBookingReservations()
        {
            // --- Get Data
            try
            {
                _messages.Add(string.Format("Getting file Contents - Booking Reservations"));

                string secondPath = "";
                if (string.IsNullOrEmpty(secondPath)) { secondPath = Environment.CurrentDirectory; }
                if (!secondPath.EndsWith("\\")) { secondPath = secondPath + "\\"; }
                BookingReservationsFileDownloadResponse downloadResult = Client.GetBookingReservationsFileContent(Settings.MF_ID, _JCM,
                    Environment.MachineName);

                // A response with no files counts as a successful run that writes nothing.
                if (downloadResult.Files != null && downloadResult.Files.Length > 0)
                {
                    // --- Transaction files
                    foreach (EventIntegrationFile file in downloadResult.Files)
                    {
                        // Save it locally 
                        string filename = secondPath + file.FileName + ".txt";
                        // A name that would land outside the target folder is logged and skipped,
                        // and the remaining files are still written.
                        if (!IsPathInFolder(secondPath, filename))
                        {
                            _messages.Add(string.Format("Skipping file with invalid name: {0}", file.FileName));
                            continue;
                        }

                        _messages.Add(string.Format("Filename: {0}", filename));
                        _messages.Add(string.Format("Rows: {0}", file.Content.Length));
                        using (StreamWriter sr = new StreamWriter(filename))
                        {
                            foreach (string row in file.Content)
                            {
                                sr.WriteLine(row);
                            }
                        }
                    }

                    _messages.Add("Done");
                }
            }
            catch (Exception ex)
            {
                _messages.Add("Error (Bookings Reservations): " + ex.Message);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    _messages.Add(ex.StackTrace);
                }
                return false;
            }
            return true;
        }
        #endregion

        #region *** Tee Time Retrieve Functions ***
        /// <summary>
        /// Same flow as DownloadBookingReservations, but files go to Jonas_Working_Path and are
        /// opened for append, so rows are added to an existing file of that name instead of
        /// replacing it.
        /// </summary>
        public bool DownloadTeeTimes()
        {
            // --- Get Data
            try
            {
                _messages.Add(string.Format("Getting file Contents - PelnoNo Tee Times"));

                string workingPath = Settings.Jonas_Working_Path;
                // A null Jonas_Working_Path throws here and ends in the catch with false.
                if (!workingPath.EndsWith("\\")) { workingPath = workingPath + "\\"; }
                TeeTimesFileDownloadResponse downloadResult = Client.GetTeeTimesFileContent(Settings.MF_ID, _JCM,
                    Environment.MachineName);

                if (downloadResult.Files != null && downloadResult.Files.Length > 0)
                {
                    // --- Transaction files
                    foreach (EventIntegrationFile file in downloadResult.Files)
                    {
                        // Save it locally 
                        string filename = workingPath + file.FileName + ".txt";
                        if (!IsPathInFolder(workingPath, filename))
                        {
                            _messages.Add(string.Format("Skipping file with invalid name: {0}", file.FileName));
                            continue;
                        }

                        _messages.Add(string.Format("Filename: {0}", filename));
                        _messages.Add(string.Format("Rows: {0}", file.Content.Length));
                        using (StreamWriter sr = new StreamWriter(filename, true))
                        {
                            foreach (string row in file.Content)
                            {
                                sr.WriteLine(row);
                            }
                        }
                    }

                    _messages.Add("Done");
                }
            }
            catch (Exception ex)
            {
                _messages.Add("Error (PelnoNo Tee Times): " + ex.Message);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    _messages.Add(ex.StackTrace);
                }
                return false;
            }
            return true;

        }


        #endregion

        
    }
}
