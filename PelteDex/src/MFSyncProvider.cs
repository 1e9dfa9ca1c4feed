/*
 * Runs one two-way roster synchronization between a club back-office system reached through
 * _choProxy and a remote roster service reached through _mfJonasRosterSyncService. Sync drives
 * each run: unless in debug mode it validates the connection, then it loads the persisted
 * MFSyncStatus from MFStatus.xml and pushes configuration metadata. Outside setup mode it then
 * collects changed members, uploads them in batches, fetches photos, pulls remote changes and
 * pushes them back through the proxy, and finally saves the status. Change detection rests on an
 * encrypted RosterUpdates.xml snapshot keyed by member number: GetJonasUpdates compares against
 * it, SendUpdateToMFService rewrites it after an upload, and UpdateUpdatesFile refreshes single
 * entries. LastSend and LastReceive move forward only when their step succeeds, so failed work
 * falls inside the next run's window.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using MFIntegrationEntity.Roster;
using MFIntegrationEntity.Roster.MetaData;
using MFUtility.Utility;
using MFUtility.Utility.StringExtensions;
using MFIntegrationEntity.Fennotra;
using System.Net.NetworkInformation;
using MFIntegrationEntity;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Text;
using System.IO;

namespace PelteDex
{
    public class MFSyncProvider
    {

        /// <summary>
        /// Joined to _updatesFileDirectory by GetUpdatesFile; the file holds the encrypted snapshot
        /// of member data last known to be in step with the remote service.
        /// </summary>
        const string ROSTER_UPDATES_FILE_NAME = @"RosterUpdates.xml";

        #region Global Properties

        /// <summary>
        /// Set from the "DEBUG" app setting in the constructor or by Sync(true). When true, Sync
        /// skips ValidateConnection, SaveUpdatesToFile also writes a plain-text _DEBUG.xml copy,
        /// and GetEncoreLastRosterUpdate logs its raw request and response. Nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool DebugMode { get; set; }
        /// <summary>
        /// Created on the first error by LogOutput and appended with each error text; this class
        /// never clears it, so it accumulates across runs of the same instance.
        /// </summary>
        public List<string> ErrorMessages { get; set; }
        /// <summary>
        /// Set to true by ValidateConnection when the service asks for a full upload; the run
        /// itself picks that request up through the FullSync flag that ValidateConnection writes
        /// into MFStatus.xml.
        /// </summary>
        public bool RequestFullUpload { get; set; }
        /// <summary>
        /// Read from the "EnableUpdatedEncoreLogic" setting. For the "ENCORE" product it selects
        /// the date-based query in GetJonasUpdates and stops SendConfigurationChangesToMembersFirst
        /// from loading address types through EncoreCustomActionProvider.
        /// </summary>
        bool _enableUpdatedEncoreLogic { get; set; }
        /// <summary>
        /// Member numbers that the "JCM" incremental branch of GetJonasUpdates fetches even if they
        /// are not in the roster update list. ValidateConnection replaces the list with the
        /// service's ForcedMembers, which may be null; GetJonasUpdates checks for that.
        /// </summary>
        public List<string> SpecificMembers { get; set; }

        #endregion

        #region Instance variables

        private ICHOProxyInteractor _choProxy;
        private MFJonasRosterSyncServiceInteractor _mfJonasRosterSyncService;
        /// <summary>
        /// Minutes subtracted from LastSend before asking for changes, so each query window
        /// overlaps the previous one. With LastSend at 10:00 and an interval of 15 the query asks
        /// for changes since 9:45.
        /// </summary>
        private int _rosterUpdateInterval;

        private string _companyCode;
        private string _updatesFileDirectory;
        private string _jonasProduct;
        private string _jonasProductVersion;
        private string _clubId;

        /// <summary>
        /// Used as a prefix, not a full path: LogOutput appends its file names directly, while
        /// SaveMetaData and SaveMFData append a backslash and a file name.
        /// </summary>
        private string _syncLogFile;

        /// <summary>
        /// Captured as the application base directory, because the constructor has just made that
        /// the current directory; SaveImage writes into it.
        /// </summary>
        private string _imagesDirectory;
        private bool _syncPhotos;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the collaborators and settings and reads three app settings. Each of
        /// "SyncPhotos", "EnableUpdatedEncoreLogic" and "DEBUG" must exist: a missing key makes
        /// AppSettings return null and the ToString call throws, so construction fails.
        /// </summary>
        public MFSyncProvider(
                              ICHOProxyInteractor choProxy,
                              MFJonasRosterSyncServiceInteractor mfJonasRosterSyncService,
                              string companyCode,
                              int rosterUpdateInterval,
                              string updatesFileDirectory,
                              string jonasProduct,
                              string jonasProductVersion,
                              string clubId,
                              string logFilePath
                             )
        {
            _choProxy = choProxy;
            _mfJonasRosterSyncService = mfJonasRosterSyncService;

            _companyCode = companyCode;
            _rosterUpdateInterval = rosterUpdateInterval;
            _updatesFileDirectory = updatesFileDirectory;
            _jonasProduct = jonasProduct;
            _jonasProductVersion = jonasProductVersion;
            _clubId = clubId;
            _syncLogFile = logFilePath;
            // Changes the current directory for the whole process. _imagesDirectory, the
            // MFStatus.xml path in GetStatusObject and the Ids.Txt lookup in
            // GetMemberInfoFromJonas all resolve against it.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            //get images directory
            _imagesDirectory = System.Environment.CurrentDirectory;
            // Convert.ToBoolean accepts only "true" or "false" in any letter case and throws
            // FormatException for any other text.
            _syncPhotos = Convert.ToBoolean(ConfigurationManager.AppSettings["SyncPhotos"].ToString());

            // The flag starts false and is only ever switched on here.
            if (ConfigurationManager.AppSettings["EnableUpdatedEncoreLogic"].ToString().ToBool())
            {
                _enableUpdatedEncoreLogic = true;
            }

            if (ConfigurationManager.AppSettings["DEBUG"].ToString().ToBool())
            {
                DebugMode = true;
            }
            // Starts empty so an incremental run forces no members until ValidateConnection
            // supplies ForcedMembers.
            SpecificMembers = new List<string>();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns true only if every attempted step succeeded. A failed validation or a metadata
        /// exception returns false before SaveStatusObject, so in those cases MFStatus.xml,
        /// including LastCheck, is left unchanged. Exceptions from GetStatusObject are not caught
        /// here and leave the method.
        /// </summary>
        public bool Sync(bool isDebug = false)
        {
            bool success = true;
            // Passing true turns debug mode on for this and later runs; passing false keeps
            // whatever value DebugMode already has.
            if (isDebug == true)
            {
                DebugMode = isDebug;
            }
            LogOutput(@"Starting Sync Process");
            LogOutput(@"Company Code: " + _companyCode);

            if (!DebugMode)
            {
                // Must run before GetStatusObject: on success it can write FullSync into
                // MFStatus.xml and replace SpecificMembers, and both are read later in this run.
                if (!ValidateConnection())
                {
                    LogOutput(@"Connection is no longer valid: Skipping Sync.");
                    LogOutput("Connection becomes invalid when invalid Club is specified or when the club terminates service of integration or with MembersFirst.");
                    return false;
                }
            }
            var syncSettings = GetStatusObject();
            // A LastReceive of DateTime.MinValue marks a status that has never recorded a receive,
            // such as a fresh object when MFStatus.xml is absent; both windows then start 180 days
            // before now.
            if (syncSettings.LastReceive == DateTime.MinValue)
            {
                syncSettings.LastReceive = DateTime.Now.AddDays(-180);
                syncSettings.LastSend = DateTime.Now.AddDays(-180);
            }

            // The pre-sync address registration runs only for the "ENCORE" product outside setup
            // mode; the provider's messages and errors are copied into this class's logs by
            // MergeMessages.
            if (!syncSettings.SetupMode)
            {
                if (_jonasProduct.EqualsIgnoreCase("ENCORE"))
                {
                    LogOutput(@"Performing PRE SYNC Encore Custom Actions");
                    //Register/Lookup address ids
                    var ca = new EncoreCustomActionProvider(_syncLogFile);
                    ca.AddAddressesForMembersWithEmailAddresses(_companyCode);
                    MergeMessages(ca.Messages, ca.Errors);
                    LogOutput(@"Finished Performing PRE SYNC Encore Custom Actions");
                }
            }

            // Equivalent to SetupMode or not DoNotSendMetaData: setup mode always sends metadata,
            // and otherwise DoNotSendMetaData suppresses it.
            if (syncSettings.SetupMode || (!syncSettings.SetupMode && !syncSettings.DoNotSendMetaData))
            {
                LogOutput(@"Synchronizing Codes");
                LogOutput(@"Retrieving Meta Data from Jonas");
                // get the meta data and send the Member First Web Service
                try
                {
                    // GetMetaData logs and swallows its own errors, returning null, which leads to
                    // "Skipping Meta Data". The catch below therefore mostly covers
                    // SendConfigurationChangesToMembersFirst, which requests the metadata again
                    // itself.
                    var metaData = GetMetaData();
                    if (metaData != null)
                    {
                        LogOutput(@"Finished Retrieving Meta Data from Jonas");
                        SendConfigurationChangesToMembersFirst();
                        LogOutput(@"Finished Synchronizing Codes");
                    }
                    else
                    {
                        LogOutput(@"Skipping Meta Data");
                    }
                }
                catch (Exception ex)
                {
                    LogOutput(@"Error retrieving the meta data: " + ex.Message);
                    LogOutput("DEV NOTE: This is probably something that JONAS needs to resolve.");
                    // Returning here skips every roster step and the status save.
                    return false;
                }
            }

            // Setup mode stops after the metadata step; the status file is still saved below.
            if (syncSettings.SetupMode)
            {
                LogOutput(@"Skipping Roster Sync: Setup Mode is Enabled");
            }
            else
            {
                // get and send members updates
                List<Members> updates = null;
                try
                {
                    LogOutput(@"Getting Jonas Updates");

                    // LastStatus is replaced here, so a successful run starts a fresh status text
                    // that later steps append to; on failure the previous run's text is kept and
                    // appended to instead.
                    updates = GetJonasUpdates(syncSettings);
                    syncSettings.LastStatus = "Get Updates: Done;";
                    LogOutput(@"Finished Getting Jonas Updates");
                }
                catch (Exception ex)
                {
                    success = false;
                    syncSettings.LastStatus += "Get Updates: Failed;";
                    LogOutput(@"Error Getting Jonas Updates", true);
                    LogOutput(ex.Message, true);
                    LogOutput(ex.StackTrace, true);
                }

                // should we send to MemberFirst service?
                if (success && updates != null && updates.Count > 0)
                {
                    try
                    {
                        LogOutput(@"Sending updates to MembersFirst Web Service");
                        LogOutput(updates.Count.ToString() + " Updates to Send");
                        syncSettings.LastStatus = $"{syncSettings.LastStatus}SendUpdateToMFService: {updates.Count.ToString()} Updates to Send;";
                        // Captured before the upload so that changes made while the upload runs
                        // still fall inside the next run's window.
                        DateTime dtSend = DateTime.Now;

                        success = SendUpdateToMFService(updates);
                        // A failed upload keeps LastSend, so its members are sent again next run.
                        if (success) syncSettings.LastSend = dtSend;
                        // Appended whenever UploadChanges returned without throwing, even when a
                        // batch reported failure; that outcome is carried by success, which also
                        // blocks the receive step below.
                        syncSettings.LastStatus += "SendUpdateToMFService: Done;";
                        LogOutput(@"Finished Sending updates to MembersFirst Web Service");
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        syncSettings.LastStatus += "SendUpdateToMFService: Failed;";
                        LogOutput(@"Error Sending Updates to MembersFirst Web Service", true);
                        LogOutput(ex.Message, true);
                        LogOutput(ex.StackTrace, true);
                    }
                }

                try
                {
                    // Photos are only fetched after a successful upload. Errors in this block are
                    // logged but do not change success.
                    if (success && updates != null && updates.Count > 0)
                    {
                        // only do this if the sync photo setting is true
                        if (_syncPhotos)
                        {
                            LogOutput(@"Compliling List of Member Photos to Request");

                            //Get the member photos
                            var requests = new List<PhotoImageRequest>();
                            // Only members with a PhotoFileName get a request; all others are
                            // skipped.
                            for (var w = 0; w < updates.Count; w++)
                            {
                                Members u = updates[w];
                                if (!String.IsNullOrEmpty(u.MembershipData.Member.PhotoFileName))
                                {
                                    var request = new PhotoImageRequest();
                                    request.MemberNumber = u.MembershipData.Member.MemberNumber;
                                    request.ImagePicRequest.ImageName = u.MembershipData.Member.PhotoFileName;

                                    // The MIME type comes from the file ending. EndsWith is
                                    // case-sensitive, so a name such as "PHOTO.JPG" matches none
                                    // of the three checks and keeps the default MimeType of
                                    // PhotoImageRequest.
                                    if (request.ImagePicRequest.ImageName.EndsWith(@"jpg"))
                                        request.ImagePicRequest.MimeType = @"image/jpg";
                                    if (request.ImagePicRequest.ImageName.EndsWith(@"gif"))
                                        request.ImagePicRequest.MimeType = @"image/gif";
                                    if (request.ImagePicRequest.ImageName.EndsWith(@"bmp"))
                                        request.ImagePicRequest.MimeType = @"image/bmp";

                                    requests.Add(request);
                                }
                            }

                            LogOutput(@"Requesting Member Photos");
                            foreach (PhotoImageRequest req in requests)
                            {
                                // GetMemberPhoto always returns an object, so the useful check is
                                // Content: a null Content means no upload for that member.
                                var resp = GetMemberPhoto(req);
                                if (resp != null && resp.Content != null)
                                {
                                    LogOutput(@"Uploading Member Photo");
                                    _mfJonasRosterSyncService.UploadMemberImage(req, resp);
                                }
                            }
                            LogOutput(@"Finished Processing Member Photos");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogOutput(@"Error Fetching Member Photos", true);
                    LogOutput(ex.Message);
                }

                List<MemberUpdate> mfUpdates = null;
                // Kept so that LastReceive can be restored if pushing the received updates through
                // the proxy fails.
                var lastReceive = syncSettings.LastReceive;
                // get and send jonas updates

                if (success)
                {
                    try
                    {
                        LogOutput(@"Requesting updates from MembersFirst Web Service");

                        // Captured before the request and stored as LastReceive only after
                        // GetMFUpdates succeeds, so the next run asks from this moment on.
                        DateTime dtReceive = DateTime.Now;
                        mfUpdates = GetMFUpdates(syncSettings.LastReceive);
                        if (mfUpdates != null)
                        {
                            // Writes a troubleshooting copy into the log directory; its result
                            // does not affect the sync.
                            SaveMFData(mfUpdates);
                        }
                        LogOutput(@"Finished Requesting updates from MembersFirst Web Service");
                        syncSettings.LastStatus += "Get Updates from MF: Done;";
                        syncSettings.LastReceive = dtReceive;
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        syncSettings.LastStatus += "Get Updates from MF: Failed;";
                        LogOutput(@"Error Receiving Updates from MembersFirst Web Service", true);
                        LogOutput(ex.Message, true);
                        LogOutput(ex.StackTrace, true);
                    }
                }

                // should we send to the jonas proxy service
                if (success && mfUpdates != null && mfUpdates.Count > 0)
                {
                    try
                    {
                        LogOutput(@"Pushing updates to Jonas Proxy Service");
                        LogOutput(mfUpdates.Count.ToString() + @" Updates to Process");
                        DateTime dtImport = DateTime.Now;
                        SendUpdateToJonasService(mfUpdates);
                        syncSettings.LastStatus += "Pushed " + mfUpdates.Count.ToString() + " to Jonas Proxy Service;";
                        LogOutput(@"Finished Pushing updates to Jonas Proxy Service");
                        // LastImport records the start of the last push that completed without an
                        // exception.
                        syncSettings.LastImport = dtImport;
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        // The updates are asked for again on the next run.
                        syncSettings.LastReceive = lastReceive;
                        syncSettings.LastStatus += "Push to Proxy Service: Failed;";
                        LogOutput(@"Error Pushing updates to Jonas Proxy Service");
                        LogOutput(ex.Message, true);
                        LogOutput(ex.StackTrace, true);
                    }
                }

                // sync status
                LogOutput(@"Completed Sync Process");
            }
            // save status object
            SaveStatusObject(syncSettings);
            // The status is saved for both success and failure of the roster steps.
            return success;
        }

        /// <summary>
        /// Writes the bytes to a file of that name in _imagesDirectory, replacing any existing file
        /// because of FileMode.Create, and returns the full path it wrote.
        /// </summary>
        public String SaveImage(String photoFileName, byte[] imageBytes)
        {
            var myfilestream = new FileStream(Path.Combine(_imagesDirectory, photoFileName), FileMode.Create,
                                              FileAccess.Write);

            var br = new BinaryWriter(myfilestream);
            br.Write(imageBytes);
            br.Close();
            return Path.Combine(_imagesDirectory, photoFileName);
        }
        #endregion

        #region Helper Methods

        #region Utility Methods

        ///<summary>
        /// Retrieve the Status Object.
        /// Rather than burden our users with a web. or app.config file, we will use a xml file saved in the directory.
        ///</summary>        
        private MFSyncStatus GetStatusObject()
        {
            LogOutput("Getting MFStatus");

            // Resets the current directory again, so the status file is always read from the
            // application base directory even if other code has changed it since construction.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var path = System.Environment.CurrentDirectory + @"\MFStatus.xml";

            // Without a status file a fresh default object is returned. A file that cannot be
            // deserialized throws, and neither this method nor Sync catches that.
            var retval = new MFSyncStatus();
            if (File.Exists(path))
            {
                LogOutput("Loading MFStatus Settings File");

                using (var reader = new StreamReader(path))
                {
                    var deserializer = new XmlSerializer(typeof(MFSyncStatus));
                    retval = (MFSyncStatus)deserializer.Deserialize(reader);
                    reader.Close();
                }
                LogOutput("Last Receive: " + retval.LastReceive.ToString());
            }
            return retval;
        }

        ///<summary>
        /// Save the Status Object.
        /// Rather than burden our users with a web. or app.config file, we will use a xml file saved in the directory.
        ///</summary>        
        private bool SaveStatusObject(MFSyncStatus statusObj, bool clearFlag = true)
        {
            LogOutput("Saving MFStatus.xml File");

            if (statusObj.FullSync)
            {
                if (clearFlag)
                {
                    LogOutput("Resetting Full Sync Flag to Off.");
                    statusObj.FullSync = false;
                }
            }

            // LastCheck is stamped on every save, including saves made only to set FullSync.
            statusObj.LastCheck = DateTime.Now;

            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            var serializer = new XmlSerializer(statusObj.GetType());
            try
            {
                var path = System.Environment.CurrentDirectory + @"\MFStatus.xml";

                using (var tw = new StreamWriter(path, false))
                {
                    serializer.Serialize(tw, statusObj);
                }
            }
            catch (Exception ex)
            {
                // A write failure is logged and reported as false; Sync does not check this return
                // value.
                LogOutput(@"Failed to Save Status Object: " + ex.Message, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the local updates file.
        /// This file contains all updates (both incoming and outgoing) that the sync tool has captured. 
        /// </summary>
        private void UpdateUpdatesFile(string memberNumber)
        {
            LogOutput(@"Synchronizing Updates File: " + memberNumber);

            // get the updates file, path will be in config file
            var file = GetUpdatesFile(_updatesFileDirectory);

            // load all of the members, deserialize, update JUST the one member with
            // up to date information from Jonas, re-serialize and save
            var members = GetPreviouslyUpdatedMembers(file);
            var updatedMember = GetMemberInfoFromJonas(memberNumber);

            if (members.ContainsKey(memberNumber))
                members[memberNumber] = updatedMember;
            else
                members.Add(memberNumber, updatedMember);

            var xmlContent = XmlHelper.Serialize(members);

            // save the updates to the same file
            SaveUpdatesToFile(file, xmlContent);
        }

        #endregion

        #region Sync Methods

        /// <summary>
        /// Gets updates directly from Jonas.
        /// NOTE: there are different methods required depending on certain conditions like Jonas Product, etc.
        /// </summary>
        private List<Members> GetJonasUpdates(MFSyncStatus status)
        {
            // create the list we will return
            var retMembers = new Dictionary<string, Members>();

            LogOutput(@"Loading Updates File");
            // read in the file so we do not send over updates we already sent
            var file = GetUpdatesFile(_updatesFileDirectory);
            var previousUpdatedMembers = GetPreviouslyUpdatedMembers(file);
            // Guards against a null dictionary from deserializing the snapshot, so the lookups
            // below always have a dictionary.
            if (previousUpdatedMembers == null)
                previousUpdatedMembers = new Dictionary<string, Members>();

            // if Jonas CM then we need to make a cho request to a select run data to get updates, set updates to member acc object
            if (!status.FullSync && _jonasProduct.EqualsIgnoreCase("JCM"))
            {
                LogOutput(@"Requesting Updates from Proxy Service");
                // Asks the proxy for members changed since LastSend minus _rosterUpdateInterval
                // minutes.
                var lastRosterUpdate = GetLastRosterUpdate(status.LastSend);
                LogOutput(@"Finished Requesting Updates from Proxy Service");
                var membersToRetrieve = new List<string>();
                // When SpecificMembers has entries, membersToRetrieve becomes that same list
                // object, so the numbers added below are also added to SpecificMembers.
                if (SpecificMembers != null)
                {
                    if (SpecificMembers.Count > 0)
                    {
                        membersToRetrieve = SpecificMembers;
                    }
                }
                // Adds each updated member number once; members already forced are not duplicated,
                // which keeps the fetch loop below from requesting a member twice.
                foreach (var m in lastRosterUpdate.UpdateList)
                {
                    LogOutput(@"Processing Member Updates: " + m.MemberNumber);
                    if (!membersToRetrieve.Contains(m.MemberNumber))
                    {
                        membersToRetrieve.Add(m.MemberNumber);
                    }
                }

                foreach (var memberNumber in membersToRetrieve)
                {
                    var strOutput = "";
                    // process the sync updates in a readable way
                    var jonasMember = GetMemberInfoFromJonas(memberNumber);

                    // Resigned members are kept in this branch because includeResigned is true.
                    // When the fetch returned null, strOutput is still empty and a blank log line
                    // is written.
                    if (jonasMember == null || !CheckMemberData(memberNumber, jonasMember, true, ref strOutput))
                    {
                        LogOutput(strOutput);
                        continue;
                    }

                    // A member missing from the snapshot is always sent. A known member is sent
                    // only when its serialized XML text differs from the stored copy, so any
                    // change in the serialized text, not just in values, counts as a change.
                    if (!previousUpdatedMembers.ContainsKey(memberNumber))
                    {
                        previousUpdatedMembers.Add(jonasMember.MembershipData.Member.MemberNumber, jonasMember);
                        retMembers.Add(jonasMember.MembershipData.Member.MemberNumber, jonasMember);
                    }
                    else
                    {
                        var previousMember = previousUpdatedMembers[memberNumber];
                        // check to see if there are any differences, if so add member
                        var s1 = XmlHelper.Serialize(jonasMember);
                        var s2 = XmlHelper.Serialize(previousMember);

                        if (s1 != s2)
                        {
                            previousUpdatedMembers[jonasMember.MembershipData.Member.MemberNumber] = jonasMember;
                            retMembers.Add(jonasMember.MembershipData.Member.MemberNumber, jonasMember);
                        }
                    }
                }
            }
            // This is the same as JCM just want to possibly be able to do the specialized sync only for adds.
            else if (!status.FullSync && _jonasProduct.EqualsIgnoreCase("ENCORE") && _enableUpdatedEncoreLogic)
            {
                LogOutput(@"Performing Specialized Encore Sync");
                //we need to ask specifically if there are updates from encore.
                var lastRosterUpdate = GetEncoreLastRosterUpdate(status.LastSend);

                // No members, or a missing export or member container, leaves retMembers empty, so
                // Sync sends nothing.
                if (lastRosterUpdate.rosterexport != null && lastRosterUpdate.rosterexport.members != null && lastRosterUpdate.rosterexport.members.member.Count > 0)
                {
                    foreach (var m in lastRosterUpdate.rosterexport.members.member)
                    {
                        //create a member object
                        var member = new Members(m);

                        //modify the address Location types
                        foreach (var adr in member.MembershipData.Member.Addresses)
                        {
                            // A LocationType that reads as a positive number is treated as an
                            // address type id and replaced by that type's Description from the
                            // export's club fields. For example, with a LocationType of "2" and an
                            // address type whose ID is "2", the location becomes that type's
                            // description. Take(1).SingleOrDefault yields the first match or null.
                            if (adr.LocationType.ToInt() > 0)
                            {
                                var addr = lastRosterUpdate.rosterexport.clubfields.AddressTypes.AddressType.Where(a => a.ID == adr.LocationType).Take(1).SingleOrDefault();
                                // An id with no address type stays as it is.
                                if (addr != null) adr.LocationType = addr.Description;
                            }
                        }

                        //modify the email Location types
                        foreach (var eml in member.MembershipData.Member.Emails)
                        {
                            // Email types are resolved against the same AddressTypes table that
                            // the addresses use.
                            if (eml.EmailType.ToInt() > 0)
                            {
                                var addr = lastRosterUpdate.rosterexport.clubfields.AddressTypes.AddressType.Where(a => a.ID == eml.EmailType).Take(1).SingleOrDefault();
                                if (addr != null) eml.EmailType = addr.Description;
                            }
                        }

                        var strOutput = "";
                        // The snapshot lookup uses m.MemberCode while entries are stored under
                        // MembershipData.Member.MemberNumber, so the comparison only finds earlier
                        // entries when the two numbers are equal.
                        if (member == null || !CheckMemberData(m.MemberCode, member, true, ref strOutput))
                        {
                            LogOutput(strOutput);
                            continue;
                        }

                        if (!previousUpdatedMembers.ContainsKey(m.MemberCode))
                        {
                            previousUpdatedMembers.Add(member.MembershipData.Member.MemberNumber, member);
                            retMembers.Add(member.MembershipData.Member.MemberNumber, member);
                        }
                        else
                        {
                            var previousMember = previousUpdatedMembers[m.MemberCode];
                            // check to see if there are any differences, if so add member
                            var s1 = XmlHelper.Serialize(member);
                            var s2 = XmlHelper.Serialize(previousMember);

                            if (s1 != s2)
                            {
                                previousUpdatedMembers[member.MembershipData.Member.MemberNumber] = member;
                                retMembers.Add(member.MembershipData.Member.MemberNumber, member);
                            }
                        }
                    }
                }
                LogOutput(@"Finished Performing Specialized Encore Sync: " + retMembers.Count.ToString());
            }
            // if other Jonas product then we will need to get via multiple cho proxy requests, set updates to member acc object
            else
            {
                // Scans every member the back office returns; with many members this means one
                // proxy request per member.
                LogOutput(@"Performing a Full Sync : Requesting All Members");
                MemberList memberList = GetAllMembers();
                if (memberList == null)
                {
                    LogOutput(@"GetAllMembers returned NULL object", true);
                    memberList = new MemberList();
                }
                LogOutput(@"Finished Requesting All Members");

                foreach (string s in memberList.AllCompanyMembers.AllMembers)
                {
                    // Per-member progress is logged only during a full sync.
                    if (status.FullSync) LogOutput(@"Processing Member : " + s);

                    var m = GetMemberInfoFromJonas(s);
                    var strOutput = "";
                    // includeResigned is the inverse of FullSync: a full sync drops resigned
                    // members, while an incremental scan keeps them. Skip reasons are logged only
                    // during a full sync.
                    if (m == null || !CheckMemberData(s, m, !status.FullSync, ref strOutput))
                    {
                        if (status.FullSync && !String.IsNullOrEmpty(strOutput)) LogOutput(strOutput);
                        continue;
                    }

                    // A full sync sends every valid member whatever the snapshot holds; otherwise
                    // a member is sent only if it is new or changed.
                    var hasChanges = status.FullSync;
                    if (!status.FullSync)
                    {
                        // Check previous update list to see if the member exists, if they do then continue checking for updates
                        Members previousUpdatedMember = null;
                        if (!previousUpdatedMembers.ContainsKey(s))
                        {
                            hasChanges = true;
                        }
                        else
                        {
                            previousUpdatedMember = previousUpdatedMembers[s];
                        }

                        // if no old member info is found then send member. If the following conditions match then don't send the member data
                        if (previousUpdatedMember != null)
                        {
                            // Unlike the other branches, this compares only MembershipData, and it
                            // compares the parsed XML trees with XNode.DeepEquals rather than the
                            // raw text.
                            var s1 = XmlHelper.Serialize(m.MembershipData);
                            var s2 = XmlHelper.Serialize(previousUpdatedMember.MembershipData);

                            var xele1 = XDocument.Parse(s1);
                            var xele2 = XDocument.Parse(s2);

                            // Checking to see if the member data is different then the previous, if so send it
                            if (!XNode.DeepEquals(xele1, xele2))
                            {
                                hasChanges = true;
                            }
                        }
                    }

                    if (hasChanges)
                    {
                        if (!status.FullSync) LogOutput(@"Processing Member Update : " + s);
                        // An existing snapshot entry is left in place here; the snapshot on disk
                        // is updated only after the upload succeeds for that member.
                        if (!previousUpdatedMembers.ContainsKey(m.MembershipData.Member.MemberNumber))
                        {
                            previousUpdatedMembers.Add(m.MembershipData.Member.MemberNumber, m);
                        }
                        retMembers.Add(m.MembershipData.Member.MemberNumber, m);
                    }
                }
            }
            // The order of the returned list follows the dictionary's enumeration, not the order
            // in which the members were fetched.
            return retMembers.Values.ToList();
        }

        /// <summary>
        /// Validate that the member has the data we are looking for..
        /// First name, Last name, if they are a resigned member or not.
        /// </summary>
        public bool CheckMemberData(string memberNumber, Members jonasMember, bool includeResigned, ref string output)
        {
            try
            {
                // Reset first so that callers reusing the same string never see a reason left from
                // a previous member.
                output = "";
                if (String.IsNullOrEmpty(jonasMember.MembershipData.Member.FirstName) ||
                    String.IsNullOrEmpty(jonasMember.MembershipData.Member.LastName))
                {
                    output = "Skipping: Invalid Name (Missing either First or Last Name)";
                    return false;
                }

                //Skip resigned members.
                if (!includeResigned)
                {
                    if (jonasMember.MembershipData.Member.DateResigned.ToDate() < DateTime.Now && jonasMember.MembershipData.Member.DateResigned.ToDate() > DateTime.MinValue)
                    {
                        // we should not send this back
                        output = "Skipping: Resigned Member";
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                if (jonasMember != null)
                {
                    if (jonasMember.MembershipData != null)
                    {
                        if (jonasMember.MembershipData.Member != null && !string.IsNullOrEmpty(jonasMember.MembershipData.Member.MemberNumber))
                        {
                            LogOutput(@"Error Checking Member Data: " + jonasMember.MembershipData.Member.MemberNumber, true);
                        }
                        else
                        {
                            LogOutput(@"Missing Member Object", true);
                        }
                    }
                    else
                    {
                        LogOutput(@"Missing memberShipData", true);
                    }
                }
                else
                {
                    LogOutput(@"Missing jonasMember", true);
                }
                LogOutput(@"Error Checking Member Data: " + ex.Message, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the dict of members that were previously updated to MF.
        /// </summary>
        public Dictionary<string, Members> GetPreviouslyUpdatedMembers(string rosterUpdatesFile)
        {
            var previousUpdatedMembers = new Dictionary<string, Members>();
            var updatesContent = GetUpdatesFromFile(rosterUpdatesFile);
            if (!String.IsNullOrEmpty(updatesContent))
            {
                previousUpdatedMembers = XmlHelper.Deserialize<string, Members>(updatesContent);
            }
            return previousUpdatedMembers;
        }

        /// <summary>
        /// Uploads through UploadChanges and records each member the service accepted in the
        /// snapshot, which is reloaded from disk, so entries that GetJonasUpdates added only in
        /// memory are not included. More than ten updates are sent in batches of ten: 23 updates go
        /// as batches 1, 2 and 3 holding 10, 10 and 3 members, and any failing batch makes the
        /// result false. Ten or fewer go in one call whose Success is returned. An exception from
        /// UploadChanges leaves the method before the snapshot is saved.
        /// </summary>
        private bool SendUpdateToMFService(List<Members> updates)
        {
            var success = false;

            var sublist = new List<Members>();

            var file = GetUpdatesFile(_updatesFileDirectory);
            var previousUpdatedMembers = GetPreviouslyUpdatedMembers(file);

            // send up to 10 update at a time
            if (updates.Count > 10)
            {
                success = true;
                var batchCount = 1;
                for (var a = 0; a < updates.Count; a++)
                {
                    sublist.Add(updates[a]);
                    // send batch update request
                    if (sublist.Count == 10 || a + 1 == updates.Count)
                    {
                        LogOutput(string.Format("Sending Batch {0}", batchCount));
                        var response = _mfJonasRosterSyncService.UploadChanges(sublist);
                        if (!response.Success)
                        {
                            LogOutput("Error Processing Batch");
                            success = false;
                        }
                        // A null MemberUpdates is treated as an empty list, so a failed batch with
                        // no statuses changes nothing in the snapshot.
                        foreach (MemberUpdateStatus updateStatus in response.MemberUpdates ?? new List<MemberUpdateStatus>())
                        {
                            if (updateStatus.Success)
                            {
                                // Accepted statuses are matched to updates by comparing the
                                // trimmed local member number with the number the service
                                // returned.
                                var member = updates.Where(m => m.MembershipData.Member.MemberNumber.TrimSafe() == updateStatus.MemberNumber).Take(1).SingleOrDefault();
                                if (member != null)
                                {
                                    if (!previousUpdatedMembers.ContainsKey(updateStatus.MemberNumber.TrimSafe()))
                                        previousUpdatedMembers.Add(updateStatus.MemberNumber.TrimSafe(), member);
                                    else
                                        previousUpdatedMembers[updateStatus.MemberNumber.TrimSafe()] = member;
                                }
                            }
                            else
                            {
                                // In batched mode, statuses marked Skipped are neither stored nor
                                // logged.
                                if (!updateStatus.Skipped)
                                {
                                    LogOutput("Error Processing " + updateStatus.MemberNumber);
                                    LogOutput(updateStatus.StatusMsg);
                                }
                            }
                        }
                        batchCount += 1;
                        sublist = new List<Members>();
                    }
                }
            }
            else
            {
                var response = _mfJonasRosterSyncService.UploadChanges(updates);
                success = response.Success;
                //MF Is sending us a list of processed members, may need to master that here.
                if (response.MemberUpdates != null && response.MemberUpdates.Count > 0)
                {
                    foreach (MemberUpdateStatus updateStatus in response.MemberUpdates)
                    {
                        if (updateStatus.Success)
                        {
                            var member = updates.Where(m => m.MembershipData.Member.MemberNumber.TrimSafe() == updateStatus.MemberNumber).Take(1).SingleOrDefault();
                            if (member != null)
                            {
                                if (!previousUpdatedMembers.ContainsKey(updateStatus.MemberNumber))
                                    previousUpdatedMembers.Add(updateStatus.MemberNumber.TrimSafe(), member);
                                else
                                    previousUpdatedMembers[updateStatus.MemberNumber.TrimSafe()] = member;
                            }
                        }
                        else
                        {
                            LogOutput("Error Processing " + updateStatus.MemberNumber);
                            LogOutput(updateStatus.StatusMsg);
                        }
                    }
                }
            }

            LogOutput("Saving Updates File");

            // The snapshot is saved even when some batch failed, so members the service accepted
            // are not sent again while rejected ones remain eligible.
            var xmlContent = XmlHelper.Serialize(previousUpdatedMembers);
            SaveUpdatesToFile(file, xmlContent);

            LogOutput("Finished Saving Updates File");
            // DANGER HACK - this is not the best thing to do but there is no mechanism to know when we can expire member photos.
            MemberPhotoRequests = _mfJonasRosterSyncService.MemberPhotoRequests;
            return success;
        }

        public List<PhotoImageRequest> MemberPhotoRequests { get; set; }

        /// <summary>
        /// Gets the updates to be sent to Jonas AAA from MembersFirst.
        /// </summary>
        public List<MemberUpdate> GetMFUpdates(DateTime lastReceive)
        {
            //loads the member updates
            List<MemberUpdate> memberUpdates = _mfJonasRosterSyncService.GetChanges(lastReceive, DateTime.Now);

            foreach (var m in memberUpdates)
            {
                //set the action to 'update' this will keep jonas from trying to create a new member vs updating.
                m.Action = "Update";

                //Set the company code
                m.CompanyCode = _companyCode;

                LogOutput("Update for " + m.MemberNumber);
                foreach (EntityUpdate ev in m.EntityUpdates)
                {
                    LogOutput("ev.EntityType => " + ev.EntityType);
                    LogOutput("ev.EntityID => " + ev.EntityId);
                    foreach (EntityValue fld in ev.EntityValues)
                    {
                        LogOutput(fld.EntityFieldName + " => " + fld.EntityFieldValue);
                    }
                }
            }
            return memberUpdates;
        }

        /// <summary>
        /// Resends configuration data from Jonas to MembersFirst
        /// </summary>        
        private bool SendConfigurationChangesToMembersFirst()
        {
            LogOutput(@"Sending Configuration Changes to MembersFirst");

            // get meta data
            var metaData = GetMetaData();
            List<AddressType> addressTypes = new List<AddressType>();

            if (_jonasProduct.EqualsIgnoreCase("CSG"))
            {
                // get address typess from intermediary database
                LogOutput("Requesting CSG Address Types from the Database");
                var p = new ClubSelectCustomActionProvider();
                addressTypes = p.LoadAddressTypes(_companyCode);
                MergeMessages(p.Messages, p.Errors);
                LogOutput("Finished Requesting CSG Address Types from the Database");
            }

            if (_jonasProduct.EqualsIgnoreCase("Encore") && !_enableUpdatedEncoreLogic)
            {
                // get address typess from intermediary database
                LogOutput(@"Requesting Encore Address Types from the Database");
                var p = new EncoreCustomActionProvider(_syncLogFile);
                addressTypes = p.LoadAddressTypes(_companyCode);

                MergeMessages(p.Messages, p.Errors);
                LogOutput(@"Finished Requesting Encore Address Types from the Database");
            }

            LogOutput("Saving Configuration/META Info");
            SaveMetaData(metaData, addressTypes);

            // send data to MF
            if (addressTypes == null) addressTypes = new List<AddressType>();

            LogOutput("Uploading Configuration Data to MembersFirst WebServices");
            var result = _mfJonasRosterSyncService.UpdateConfigurationChanges(metaData, addressTypes);

            LogOutput("Finished Sending Configuration Changes to MembersFirst - " + result.ToString());

            return result;
        }

        /// <summary>
        /// Send and update to the Jonas Proxy Service, this goes out to Jonas to import the changes into either CSG or Encore.
        /// </summary>
        private void SendUpdateToJonasService(List<MemberUpdate> updates)
        {
            //for the emails list
            if (_jonasProduct.EqualsIgnoreCase("CSG"))
            {
                LogOutput("Loading CSG Address Types");
                var p = new ClubSelectCustomActionProvider();
                var addressTypes = p.LoadAddressTypes(_companyCode);
                if (addressTypes != null && addressTypes.Count > 0)
                {
                    LogOutput("Found " + addressTypes.Count.ToString() + " Address Types");
                }

                // zip thru the list of emails to send
                foreach (var u in updates)
                {
                    var memberNumber = u.MemberNumber;
                    var processed = new Dictionary<string, string>();

                    foreach (var eUpdate in u.EntityUpdates)
                    {
                        //get the typeID
                        if (eUpdate.EntityType == EntityType.A.ToString() || eUpdate.EntityType == EntityType.P.ToString())
                        {
                            foreach (var fld in eUpdate.EntityValues)
                            {
                                // For entity types A and P, each "<BR/>" in a field value becomes
                                // a line break before the update is passed on.
                                fld.EntityFieldValue = fld.EntityFieldValue.Replace("<BR/>", Environment.NewLine);
                            }

                            //GuID passed in from MF can be safely ignored sine we are proxying it into Member First via CHO.
                            var id = new Guid();
                            // An EntityId that parses as a Guid is left as it is. Any other
                            // EntityId is taken as an address type description, matched without
                            // regard to case, and replaced by the id that CheckMemberAddress
                            // returns. The processed dictionary caches that id per description for
                            // the current member: two updates with the same description for one
                            // member call CheckMemberAddress once, and the second reuses the
                            // cached id.
                            var isGuID = Guid.TryParse(eUpdate.EntityId, out id);
                            if (!isGuID)
                            {
                                LogOutput("Updating " + eUpdate.EntityId + " Entity Type");
                                var addressType = addressTypes.Where(at => at.Description.EqualsIgnoreCase(eUpdate.EntityId)).Take(1).SingleOrDefault();
                                if (addressType != null)
                                {
                                    LogOutput("Address Description: " + addressType.Description);
                                    var addrGuid = @"";
                                    if (!processed.TryGetValue(addressType.Description, out addrGuid))
                                        addrGuid = @"";

                                    // only call the custom action if we weren't able to get one from the static variable
                                    if (String.IsNullOrEmpty(addrGuid))
                                    {
                                        LogOutput("calling CheckMemberAddress: " + addressType.Description);
                                        // The id is cached only when the lookup succeeds and
                                        // returns a non-empty id; otherwise the EntityId keeps its
                                        // description.
                                        if (p.CheckMemberAddress(_companyCode, memberNumber, addressType.Description, ref addrGuid) && !String.IsNullOrEmpty(addrGuid))
                                        {
                                            LogOutput("Guid: " + addrGuid);
                                            processed.Add(addressType.Description, addrGuid);
                                        }
                                    }
                                    // should we replace the address GUID with the address id?
                                    if (!String.IsNullOrEmpty(addrGuid))
                                    {
                                        LogOutput("Modifying addrGuid: " + addrGuid);
                                        eUpdate.EntityId = addrGuid;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (_jonasProduct.EqualsIgnoreCase("ENCORE"))
            {
                LogOutput("Performing Encore Custom Actions");
                var ca = new EncoreCustomActionProvider(_syncLogFile);
                var addressTypes = ca.LoadAddressTypes(_companyCode);
                if (addressTypes != null)
                {
                    LogOutput("Found " + addressTypes.Count.ToString() + " Addresses");
                }

                foreach (var u in updates)
                {
                    var memberNumber = u.MemberNumber;
                    var processed = new Dictionary<string, string>();

                    foreach (var eUpdate in u.EntityUpdates)
                    {
                        if (eUpdate.EntityType == EntityType.A.ToString() || eUpdate.EntityType == EntityType.P.ToString())
                        {
                            //PROCESS lookups and find the correct address ids.
                            var addressType = addressTypes.Where(at => at.AddressTypeID == eUpdate.EntityId).Take(1).SingleOrDefault();
                            if (addressType != null)
                            {

                                LogOutput("Checking " + memberNumber + " for Existing Address: " + addressType.Description);

                                var addrGuid = @"";
                                // The key joins entity type, address type id and member number,
                                // for example "A_3_100". Because the stored value is non-empty, a
                                // repeat of that combination for the same member continues past
                                // the check call.
                                if (processed.TryGetValue(eUpdate.EntityType + "_" + addressType.AddressTypeID + "_" + memberNumber, out addrGuid))
                                {
                                    LogOutput("Found: " + addrGuid);
                                    if (!String.IsNullOrEmpty(addrGuid))
                                        continue;
                                }

                                // Type A updates go through CheckMemberAddress and all other
                                // matching updates, which are type P here, go through
                                // CheckMemberEmailAddress.
                                if (eUpdate.EntityType == EntityType.A.ToString())
                                {
                                    ca.CheckMemberAddress(_companyCode, memberNumber, addressType.AddressTypeID, ref addrGuid);
                                }
                                else
                                {
                                    ca.CheckMemberEmailAddress(_companyCode, memberNumber, addressType.AddressTypeID, ref addrGuid);
                                }
                                processed.Add(eUpdate.EntityType + "_" + addressType.AddressTypeID + "_" + memberNumber, memberNumber);
                            }
                        }
                    }
                }
                MergeMessages(ca.Messages, ca.Errors);
                LogOutput("Completed Encore Custom Actions");
            }

            // send each update via CHOProxy.
            var failed = 0;
            // Each update is wrapped in a one-item list serialized under the root "MemberUpdates",
            // so one bad item cannot stop the rest.
            foreach (var update in updates)
            {
                try
                {
                    LogOutput("Sending small batch");
                    var list = new List<MemberUpdate>();
                    list.Add(update);

                    var strRequest = XmlHelper.Serialize(list, "MemberUpdates");


                    // Full request XML is logged only for small pushes of fewer than five updates,
                    // which keeps large runs from flooding the log.
                    if (updates.Count < 5)
                        LogOutput(strRequest);//log to 'XMLFile'

                    var response = _choProxy.Request(strRequest);
                    LogOutput(response); //log to 'XMLFile'
                    LogOutput("Item Complete");
                    // Pauses half a second after each successful item, so a push of 20 updates
                    // spends at least ten seconds sleeping, plus the two-second wait below.
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    LogOutput("Item Failed");
                    LogOutput(ex.Message);
                    failed++;
                }
            }
            //wait briefly
            Thread.Sleep(2000);

            //update the updates file
            LogOutput(@"Synchronizing Update File");
            // Refetches each pushed member from the back office so that the snapshot matches the
            // data after the import, and the next GetJonasUpdates does not find the imported
            // change and upload it back. Members whose item failed are refreshed as well.
            foreach (var update in updates)
            {
                UpdateUpdatesFile(update.MemberNumber);
            }
            LogOutput(@"Finished Synchronizing Update File");

            // A failed item fails the push, so that its update is asked for again.
            if (failed > 0)
            {
                throw new Exception(failed.ToString() + " of " + updates.Count.ToString() + " Updates Failed");
            }
        }

        #endregion

        #region CHO Proxy methods

        /// <summary>
        /// Gets all members from Jonas.
        /// This method is used for the initial upload when running the application, specifically for CSG and for possibly a bug in Encore.
        /// </summary>
        public MemberList GetAllMembers()
        {
            var SynchReq = new SynchRequest();
            SynchReq.CompanyCode = _companyCode;
            SynchReq.SynchType = SynchType.Roster.ToString();// "Roster";
            SynchReq.Use = "Jonas";
            SynchReq.Version = "12";
            SynchReq.SessionId = "123";

            var response = "";

            // 11/3, Added this because the first xml constructor needs the root tag and it is not using the xmlattribute tag
            if (_jonasProduct.EqualsIgnoreCase("JCM"))
            {
                response = _choProxy.Request(XmlHelper.Serialize(SynchReq, "SynchRequest"));
            }
            else
            {
                response = _choProxy.Request(XmlHelper.Serialize(SynchReq));
            }

            return XmlHelper.Deserialize<MemberList>(response);
        }

        /// <summary>
        /// Gathers all of the meta data from Jonas.
        /// </summary>
        public Configurations GetMetaData()
        {
            var SynchReq = new SynchRequest();
            SynchReq.CompanyCode = _companyCode;
            SynchReq.SynchType = SynchType.ConfigSettings.ToString();
            SynchReq.Version = _jonasProductVersion;

            var response = "";
            try
            {
                response = _choProxy.Request(XmlHelper.Serialize(SynchReq, "SynchRequest"));
                return XmlHelper.Deserialize<Configurations>(response);
            }
            catch (Exception ex)
            {
                LogOutput("Error getting meta data", true);
                LogOutput(response, true);
                LogOutput(ex.Message, true);
            }
            return null;
        }
        #endregion

        #region Validate Connection Method

        /// <summary>
        /// Validates connection to WebServices.
        /// Checks CompanyCode and Club Active Status.
        /// </summary>        
        public bool ValidateConnection()
        {
            LogOutput("Validating Connection to MF Web Services");
            var result = _mfJonasRosterSyncService.ValidateConnection();

            if (result != null)
            {
                if (!result.Success)
                {
                    LogOutput(result.StatusMessage);
                }
                else
                {
                    if (result.RequestFullUpload)
                    {
                        LogOutput("MembersFirst is requesting a full upload.");
                        RequestFullUpload = true;

                        // Saved with clearFlag false so the FullSync flag stays set until Sync
                        // reads it and clears it at the end of the run.
                        var ms = GetStatusObject();
                        ms.FullSync = true;
                        SaveStatusObject(ms, false);
                    }

                    SpecificMembers = result.ForcedMembers;
                }

                return result.Success;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Various Get Methods

        /// <summary>
        /// Get revisions (by datetime).
        /// This is a CSG specific method.
        /// </summary>
        private MemberUpdateList GetLastRosterUpdate(DateTime dateTime = new DateTime())
        {
            // If no datetime is passed then use current
            if (dateTime == new DateTime())
                dateTime = DateTime.Now;

            // The specified time is specified minus the updated interval
            dateTime = dateTime.AddMinutes(_rosterUpdateInterval * -1);

            var response = _choProxy.GetLastRosterUpdate(dateTime);
            return XmlHelper.Deserialize<MemberUpdateList>(response);
        }

        /// <summary>
        /// Get Encore Data
        /// </summary>
        private EncoreRosterSyncObject GetEncoreLastRosterUpdate(DateTime dateTime = new DateTime())
        {
            // If no datetime is passed then use current
            if (dateTime == new DateTime())
                dateTime = DateTime.Now;

            // The specified time is specified minus the updated interval
            dateTime = dateTime.AddMinutes(_rosterUpdateInterval * -1);
            LogOutput(@"GetEncoreLastRosterUpdate:" + dateTime.ToString());

            var jsRequest = new JsonRequest();
            jsRequest.CompanyCode = _companyCode;
            jsRequest.Version = _jonasProductVersion;
            jsRequest.Method = "MembersFirstSyncByDate";

            //Query Param is a JSON Request -
            var sb = new StringBuilder();
            sb.Append(@"{");
            sb.AppendLine(string.Format("\"Company\": \"{0}\",", _companyCode));
            sb.AppendLine(string.Format("\"SinceDate\": \"{0}\"", dateTime.ToString()));
            sb.Append(@"}");

            jsRequest.Parameter = sb.ToString();

            var content = XmlHelper.Serialize(jsRequest, @"JsonRequest");
            // Keeps the text from the "<JsonRequest" tag on, dropping anything the serializer
            // wrote before the root element. If the tag were absent, IndexOf would return -1 and
            // Substring would throw.
            content = content.Substring(content.IndexOf("<JsonRequest"));

            if (DebugMode)
            {
                LogOutput(@"Input:");
                LogOutput(content);
            }

            var response = _choProxy.Request(content);

            if (DebugMode)
            {
                LogOutput(@"Output:");
                LogOutput(response);
            }

            var list = XmlHelper.Deserialize<JsonResult>(response);
            var retval = new EncoreRosterSyncObject();

            if (list != null)
            {
                retval = JsonConvert.DeserializeObject<EncoreRosterSyncObject>(list.Result);

            }
            //return it
            return retval;
        }

        /// <summary>
        /// Returns an updates file location and creates it if the location or file do not exist.
        /// </summary>
        private string GetUpdatesFile(string path)
        {
            var file = string.Format(@"{0}\{1}", path, ROSTER_UPDATES_FILE_NAME);

            if (!File.Exists(file))
            {
                Directory.CreateDirectory(path);
                File.Create(file).Dispose();
            }
            return file;
        }

        /// <summary>
        /// 10/27/2015 Get member info for when member is added or modified
        /// </summary>        
        public Members GetMemberInfoFromJonas(string memberNumber)
        {
            // request member data based on member id, memberID for CSG = Membership Nbr

            var request = new MembersDeltas();
            request.MemberDelta.MemberNumber = memberNumber;
            request.MemberDelta.CompanyCode = _companyCode;

            var strRequest = XmlHelper.Serialize(request);

            var response = _choProxy.Request(strRequest);
            var execPath = System.Environment.CurrentDirectory;
            if (!execPath.EndsWith(@"\"))
            {
                execPath += @"\";
            }
            try
            {
                if (System.IO.File.Exists(execPath + @"Ids.Txt"))
                {
                    var ids = System.IO.File.ReadAllLines(execPath + @"Ids.Txt");
                    foreach (var id in ids)
                    {
                        if (id == memberNumber)
                        {
                            LogOutput(@"Input:");
                            LogOutput(strRequest);
                            LogOutput(@"Output:");
                            LogOutput(response);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                return XmlHelper.Deserialize<Members>(response);
            }
            catch (Exception)
            {
                LogOutput(@"Failed to serialize member info: " + memberNumber);
                LogOutput(response, true);
                LogOutput(@"Error during de-serializing of data", true);
            }
            return null;
        }

        /// <summary>
        /// Gets item and describes the member photo.
        /// </summary>
        private PhotoImageResponse GetMemberPhoto(PhotoImageRequest request)
        {
            var response = new PhotoImageResponse();
            response.Content = _choProxy.GetPhoto(request.ImagePicRequest.ImageName, request.ImagePicRequest.ImageType, DateTime.Now, request.MemberNumber);
            return response;
        }

        #endregion

        #region File Manipulation Methods

        /// <summary>
        /// Saves updates to the file.
        /// Content is serailized and then encrypted. In debug mode the serialized text is stored as well.
        /// </summary>        
        private void SaveUpdatesToFile(string path, string xmlContent)
        {
            var encryptedXml = CryptographyUtility.Encrypt(xmlContent, @"REPLACE_WITH_ENCRYPTION_KEY");
            File.WriteAllText(path, encryptedXml);

            if (DebugMode)
            {
                File.WriteAllText(path.Replace(".xml", @"_DEBUG.xml"), xmlContent);
            }
            else
            {
                if (File.Exists(path.Replace(".xml", @"_DEBUG.xml")))
                    File.Delete(path.Replace(".xml", @"_DEBUG.xml"));
            }
        }

        /// <summary>
        /// Gets updates from the file.
        /// Content from file is decrypted.
        /// </summary>        
        private string GetUpdatesFromFile(string path)
        {
            var fileContent = File.ReadAllText(path);

            return CryptographyUtility.Decrypt(fileContent);
        }
        #endregion

        #region HtmlAgilityPackMethod 

        /// <summary>
        /// Parses the text and writes it back indented; text that is not well-formed XML makes
        /// LoadXml throw an XmlException.
        /// </summary>
        public static string GetFormattedXml(string xml)
        {
            var xd = new System.Xml.XmlDocument();
            xd.LoadXml(xml);
            using (var sw = new System.IO.StringWriter())
            {
                using (var xtw = new System.Xml.XmlTextWriter(sw))
                {
                    xtw.Formatting = System.Xml.Formatting.Indented;
                    xd.WriteTo(xtw);
                    xtw.Flush();

                    xml = sw.GetStringBuilder().ToString();
                }
            }
            return xml;
        }
        #endregion

        /// <summary>
        /// Messages become normal log lines. Errors go to the error log and ErrorMessages with
        /// mergeErrors false, so they are not also copied into the main log. Either list being null
        /// makes its loop throw.
        /// </summary>
        public void MergeMessages(List<string> messages, List<string> errors)
        {
            // write out messages to rosterUpdate log file if debug
            foreach (var message in messages)
            {
                LogOutput(message);
            }

            // write out errors to rosterUpdate log file if debug
            foreach (var error in errors)
            {
                LogOutput(error, true, false);
            }
        }

        /// <summary>
        /// Writes a time-stamped line to MFRosterSync.log, or to ERROR_MFRosterSync.log for errors,
        /// both appended to _syncLogFile. Once a file exceeds 10,000,000 bytes it is overwritten
        /// instead of appended, so an oversized log restarts with this line. An error is also added
        /// to ErrorMessages and, when mergeErrors is true, written again to the main log through a
        /// non-error call, which cannot recurse further. File errors here propagate to the caller,
        /// including from inside its catch blocks.
        /// </summary>
        public void LogOutput(string text, bool isError = false, bool mergeErrors = true)
        {
            var path = _syncLogFile;
            if (isError)
            {
                path = _syncLogFile + "ERROR_MFRosterSync.log";
            }
            else
            {
                path = _syncLogFile + "MFRosterSync.log";
            }

            var append = true;
            //Append the given text to the log file, creating it if it doesn't exist.

            // we are only going to keep a log file that is under 10MB in size.
            long logFileSize = 0;
            FileInfo fi = new FileInfo(path);
            if (fi != null && fi.Exists) { logFileSize = fi.Length; } fi = null;
            if (logFileSize > 10000000) { append = false; }

            using (var fileStream = new StreamWriter(path, append))
            {
                fileStream.WriteLine(DateTime.Now.ToString() + "\t" + text);
            }

            if (isError)
            {
                if (ErrorMessages == null)
                    ErrorMessages = new List<string>();
                ErrorMessages.Add(text);

                if (mergeErrors)
                {
                    LogOutput(text);
                }
            }
        }


        /// <summary>
        /// Serialize an object of type &lt;T&gt;
        /// </summary>
        /// <typeparam name="T">the object type that will be serialized</typeparam>
        /// <param name="toSerialize">the object to serialize</param>
        /// <returns>serialized XML object</returns>
        /// <example>SerializeObject(MyObj);</example>
        public string SerializeObject<T>(T toSerialize)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));

            using (var textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Writes Configurations.xml and then AddressTypes.xml under the log prefix, each as a
        /// time-stamped comment line followed by the serialized object. A null argument skips its
        /// file. A failure on the first file returns false before the second is written.
        /// </summary>
        private bool SaveMetaData(Configurations metaData, List<AddressType> addressTypes = null)
        {
            LogOutput(@"Saving MetaData Data to Log Directory for Troubleshooting");

            var path = _syncLogFile + "\\Configurations.xml";
            if (metaData != null)
            {
                try
                {
                    using (var fileStream = new StreamWriter(path, false))
                    {
                        fileStream.WriteLine(@"<!-- Roster Sync: " + DateTime.Now.ToString() + @" -->");
                    }

                    using (var fileStream = new StreamWriter(path, true))
                    {
                        using (var textWriter = new StringWriter())
                        {
                            var xmlSerializer = new XmlSerializer(metaData.GetType());
                            xmlSerializer.Serialize(textWriter, metaData);

                            fileStream.WriteLine(textWriter.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogOutput(@"Failed to Save MetaData Data Items: " + ex.Message, true);
                    return false;
                }
            }

            path = _syncLogFile + "\\AddressTypes.xml";
            if (addressTypes != null)
            {
                try
                {
                    using (var fileStream = new StreamWriter(path, false))
                    {
                        fileStream.WriteLine(@"<!-- Roster Sync: " + DateTime.Now.ToString() + @" -->");
                    }

                    using (var fileStream = new StreamWriter(path, true))
                    {
                        using (var textWriter = new StringWriter())
                        {
                            var xmlSerializer = new XmlSerializer(addressTypes.GetType());
                            xmlSerializer.Serialize(textWriter, addressTypes);

                            fileStream.WriteLine(textWriter.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogOutput(@"Failed to Save Address Types: " + ex.Message, true);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes MFData.xml as one comment line followed by each update's XML in turn, so the file
        /// holds several XML documents one after another. A null or empty list leaves any earlier
        /// file untouched.
        /// </summary>
        private bool SaveMFData(List<MemberUpdate> updates)
        {
            LogOutput(@"Saving MembersFirst Data to Log Directory for Troubleshooting");

            var path = _syncLogFile + "\\MFData.xml";

            if (updates != null && updates.Count > 0)
            {
                try
                {
                    using (var fileStream = new StreamWriter(path, false))
                    {
                        fileStream.WriteLine(@"<!-- Roster Sync: " + DateTime.Now.ToString() + @" -->");
                    }

                    using (var fileStream = new StreamWriter(path, true))
                    {
                        foreach (MemberUpdate m in updates)
                        {
                            // Create a new instance of the StringWriter class.
                            using (var textWriter = new StringWriter())
                            {
                                // Create a new instance of the XmlSerializer class.
                                // Pass the type of the class to the constructor.
                                var xmlSerializer = new XmlSerializer(m.GetType());
                                // Serialize the update to the stringwriter defined above..
                                xmlSerializer.Serialize(textWriter, m);

                                fileStream.WriteLine(textWriter.ToString());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogOutput(@"Failed to Save MF Data Items: " + ex.Message, true);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the snapshot so the next run finds no earlier data and treats every member as
        /// new. GetUpdatesFile creates the file first if it is missing, so the existence check
        /// always passes and the delete always runs.
        /// </summary>
        public bool ResetUpdatesFile() {
            var file = GetUpdatesFile(_updatesFileDirectory);
            if (File.Exists(file)) {
                try {
                    File.Delete(file);
                } catch (Exception ex) {
                    LogOutput("Failed to reset Updates File: " + ex.Message, true);
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
