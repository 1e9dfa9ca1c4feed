// Part of the replacement web services (see Program.cs): the roster web service. The contract
// holds only the operations that the project calls, under the client's contract name and Actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using MFIntegrationEntity.Roster;
using MFIntegrationEntity.Roster.MetaData;
using PelteDex.MFFennotraRosterSyncService;

namespace MFWebServices
{
    [ServiceContract]
    public interface IRosterSyncService
    {
        [OperationContract]
        RosterSyncResponse ValidateConnection(string clubIdentifier, string systemType);

        [OperationContract]
        RosterSyncResponse GetChanges(string clubIdentifier, DateTime startTime, DateTime endTime, string systemType);

        [OperationContract]
        RosterSyncUploadResponse UploadChanges(string clubIdentifier, string systemType, List<Members> members);

        [OperationContract]
        RosterSyncResponse UploadConfiguration(string clubIdentifier, Configurations data, string systemType, List<AddressType> addressTypes);

        [OperationContract]
        RosterSyncUploadResponse UploadMemberImage(string clubIdentifier, string systemType, string memberNumber, PhotoImageResponse res);
    }

    /// <summary>
    /// The club's roster, kept in RosterSync.xml in the data folder: what the club asks of the
    /// sync, the changes waiting to be fetched, and what was uploaded.
    /// </summary>
    public class RosterSyncData
    {
        public string ClubIdentifier;
        public bool RequestFullUpload;
        public List<string> ForcedMembers = new List<string>();
        public List<RosterChange> Changes = new List<RosterChange>();
        public List<Members> Members = new List<Members>();
    }

    /// <summary>
    /// The configuration uploaded last, kept in UploadedConfiguration.xml (apart from the
    /// members, whose Field type has the same XML name as the configuration's).
    /// </summary>
    public class UploadedConfiguration
    {
        public Configurations Configuration;
        public List<AddressType> AddressTypes;
    }

    /// <summary>
    /// A change made on the roster side. A change with no time is taken as made when the
    /// service starts.
    /// </summary>
    public class RosterChange
    {
        public DateTime Time;
        public MemberUpdate Update;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class RosterSyncService : IRosterSyncService
    {
        private readonly string _folder;
        private readonly RosterSyncData _data;

        public RosterSyncService(string dataFolder)
        {
            _folder = dataFolder;
            _data = DataFile.Load<RosterSyncData>(Path.Combine(_folder, "RosterSync.xml"));
            foreach (var change in _data.Changes.Where(c => c.Time == DateTime.MinValue))
            {
                change.Time = DateTime.Now;
            }
            Save();
        }

        public RosterSyncResponse ValidateConnection(string clubIdentifier, string systemType)
        {
            var response = new RosterSyncResponse { Success = clubIdentifier == _data.ClubIdentifier };
            if (!response.Success)
            {
                response.StatusMessage = "Unknown club " + clubIdentifier;
                return response;
            }
            response.RequestFullUpload = _data.RequestFullUpload;
            response.ForcedMembers = _data.ForcedMembers;
            return response;
        }

        public RosterSyncResponse GetChanges(string clubIdentifier, DateTime startTime, DateTime endTime, string systemType)
        {
            var response = ValidateConnection(clubIdentifier, systemType);
            response.MemberUpdates = new List<MemberUpdate>();
            if (response.Success)
            {
                response.MemberUpdates = _data.Changes.Where(c => c.Time >= startTime && c.Time <= endTime).Select(c => c.Update).ToList();
            }
            return response;
        }

        /// <summary>
        /// Stores each member in place of an earlier upload of the same number.
        /// </summary>
        public RosterSyncUploadResponse UploadChanges(string clubIdentifier, string systemType, List<Members> members)
        {
            var response = new RosterSyncUploadResponse { Success = clubIdentifier == _data.ClubIdentifier, MemberUpdates = new List<MemberUpdateStatus>() };
            if (!response.Success)
            {
                return response;
            }
            foreach (var member in members)
            {
                var number = member.MembershipData.Member.MemberNumber;
                _data.Members.RemoveAll(m => m.MembershipData.Member.MemberNumber == number);
                _data.Members.Add(member);
                response.MemberUpdates.Add(new MemberUpdateStatus { MemberNumber = number, Success = true });
            }
            Save();
            return response;
        }

        public RosterSyncResponse UploadConfiguration(string clubIdentifier, Configurations data, string systemType, List<AddressType> addressTypes)
        {
            var response = ValidateConnection(clubIdentifier, systemType);
            if (response.Success)
            {
                var uploaded = new UploadedConfiguration { Configuration = data, AddressTypes = addressTypes };
                DataFile.Save(uploaded, Path.Combine(_folder, "UploadedConfiguration.xml"));
            }
            return response;
        }

        /// <summary>
        /// Stores the bytes as Images/<member number> with the image's extension.
        /// </summary>
        public RosterSyncUploadResponse UploadMemberImage(string clubIdentifier, string systemType, string memberNumber, PhotoImageResponse res)
        {
            var response = new RosterSyncUploadResponse { Success = clubIdentifier == _data.ClubIdentifier && res.Content != null };
            if (response.Success)
            {
                var images = Directory.CreateDirectory(Path.Combine(_folder, "Images")).FullName;
                File.WriteAllBytes(Path.Combine(images, Path.GetFileName(memberNumber + Path.GetExtension(res.ImageName))), res.Content);
            }
            return response;
        }

        private void Save()
        {
            DataFile.Save(_data, Path.Combine(_folder, "RosterSync.xml"));
        }
    }
}
