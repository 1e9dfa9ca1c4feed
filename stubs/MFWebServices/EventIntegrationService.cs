// Part of the replacement web services (see Program.cs): the event integration service. The
// contract holds only the operations that the project calls, under the client's contract name and
// Actions; the data contract types are the project's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using MFIntegrationEntity.Billing;
using MFIntegrationEntity.Event;
using PelteDex.MFBillingWebService;

namespace MFWebServices
{
    [ServiceContract]
    public interface IFennotraEventIntegrationService
    {
        [OperationContract]
        EventInfoResponse GetEvents(int clubID, DateTime eventDateBegin, DateTime eventDateEnd, string machineName);

        [OperationContract]
        BillingDetailResponse GetEventData(int clubID, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled);

        [OperationContract]
        BillingDetailResponse GetSpecificDateEventData(int clubID, DateTime date, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled);

        [OperationContract]
        BillingDetailResponse GetEventDataByClubCalID(int clubID, int clubcal_id, string machineName, bool markAsBilled);

        [OperationContract]
        AuthorizeUserResponse AuthorizeUser(int clubID, string userName, string pwd);

        [OperationContract]
        EventRegistrationItemUpdateResponse UpdateEventRegistrationItem(int clubID, int registration_id, string updateType, string updateValue);

        [OperationContract]
        BookingReservationsFileDownloadResponse GetBookingReservationsFileContent(int clubID, string fileType, string machineName);

        [OperationContract]
        TeeTimesFileDownloadResponse GetTeeTimesFileContent(int clubID, string fileType, string machineName);
    }

    /// <summary>
    /// The club's data, kept in EventIntegration.xml in the data folder.
    /// </summary>
    public class EventIntegrationData
    {
        public int ClubID;
        public AdminUser Admin;
        public BillingParams Parms;
        public List<CalendarEvent> Events = new List<CalendarEvent>();
        public List<ChitRecord> Chits = new List<ChitRecord>();
        public List<RegistrationRecord> Registrations = new List<RegistrationRecord>();
    }

    public class AdminUser
    {
        public string UserName, Password, Name, AdminUrl, ClubName, CSMEmail;
        public int Admin_ID;
        public bool EnableEventReg, EnableTeeTimes, EnableAutoSettle;
    }

    /// <summary>
    /// One charge slip with the event and sales area it belongs to.
    /// </summary>
    public class ChitRecord
    {
        public int ClubCalID;
        public string SalesArea;
        public bool Billed;
        public BillingCHIT Chit;
    }

    public class RegistrationRecord
    {
        [XmlAttribute] public int ID;
        [XmlAttribute] public string Status;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class EventIntegrationService : IFennotraEventIntegrationService
    {
        private readonly string _folder;
        private readonly EventIntegrationData _data;

        public EventIntegrationService(string dataFolder)
        {
            _folder = dataFolder;
            _data = DataFile.Load<EventIntegrationData>(Path.Combine(_folder, "EventIntegration.xml"));
        }

        public EventInfoResponse GetEvents(int clubID, DateTime eventDateBegin, DateTime eventDateEnd, string machineName)
        {
            var events = _data.Events.Where(e => clubID == _data.ClubID && e.EventDate >= eventDateBegin && e.EventDate <= eventDateEnd);
            return new EventInfoResponse { CalendarEvents = events.ToArray() };
        }

        public BillingDetailResponse GetEventData(int clubID, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled)
        {
            return Chits(clubID, c => downloadAllEvents || c.SalesArea == salesArea, markAsBilled);
        }

        public BillingDetailResponse GetSpecificDateEventData(int clubID, DateTime date, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled)
        {
            var eventIds = _data.Events.Where(e => e.EventDate.Date == date.Date).Select(e => e.ID).ToList();
            return Chits(clubID, c => (downloadAllEvents || c.SalesArea == salesArea) && eventIds.Contains(c.ClubCalID.ToString()), markAsBilled);
        }

        public BillingDetailResponse GetEventDataByClubCalID(int clubID, int clubcal_id, string machineName, bool markAsBilled)
        {
            return Chits(clubID, c => c.ClubCalID == clubcal_id, markAsBilled);
        }

        /// <summary>
        /// The club's unbilled slips that match; marking them billed keeps them from being returned
        /// again.
        /// </summary>
        private BillingDetailResponse Chits(int clubID, Func<ChitRecord, bool> match, bool markAsBilled)
        {
            var response = new BillingDetailResponse { Parms = _data.Parms };
            if (clubID != _data.ClubID)
            {
                return response;
            }
            foreach (var record in _data.Chits.Where(c => !c.Billed && match(c)).ToList())
            {
                response.Chits.Add(record.Chit);
                record.Billed = markAsBilled;
            }
            if (markAsBilled)
            {
                Save();
            }
            return response;
        }

        /// <summary>
        /// Sign-in stand-in: accepts the one admin user of the data with its password.
        /// </summary>
        public AuthorizeUserResponse AuthorizeUser(int clubID, string userName, string pwd)
        {
            var admin = _data.Admin;
            if (clubID != _data.ClubID || admin == null || admin.UserName != userName || admin.Password != pwd)
            {
                return new AuthorizeUserResponse { Success = false, StatusMsg = "Invalid user name or password" };
            }
            return new AuthorizeUserResponse
            {
                Success = true, Admin_ID = admin.Admin_ID, StatusMsg = admin.Name, EnableEventReg = admin.EnableEventReg,
                EnableTeeTimes = admin.EnableTeeTimes, EnableAutoSettle = admin.EnableAutoSettle, AdminUrl = admin.AdminUrl,
                ClubName = admin.ClubName, CSMEmail = admin.CSMEmail
            };
        }

        public EventRegistrationItemUpdateResponse UpdateEventRegistrationItem(int clubID, int registration_id, string updateType, string updateValue)
        {
            var response = new EventRegistrationItemUpdateResponse { ClubId = clubID, RegistrationID = registration_id, UpdateType = updateType };
            var registration = _data.Registrations.FirstOrDefault(r => r.ID == registration_id);
            if (clubID != _data.ClubID || registration == null)
            {
                response.StatusMsg = "Unknown registration " + registration_id;
                return response;
            }
            registration.Status = updateType;
            Save();
            response.UpdateSuccess = true;
            response.StatusMsg = "Registration " + registration_id + " " + updateType;
            return response;
        }

        public BookingReservationsFileDownloadResponse GetBookingReservationsFileContent(int clubID, string fileType, string machineName)
        {
            return new BookingReservationsFileDownloadResponse { Files = TakeFiles(clubID, "Bookings") };
        }

        public TeeTimesFileDownloadResponse GetTeeTimesFileContent(int clubID, string fileType, string machineName)
        {
            return new TeeTimesFileDownloadResponse { Files = TakeFiles(clubID, "TeeTimes") };
        }

        /// <summary>
        /// The text files waiting in the folder, each returned once and then moved to Sent.
        /// </summary>
        private EventIntegrationFile[] TakeFiles(int clubID, string folder)
        {
            var files = new List<EventIntegrationFile>();
            var path = Path.Combine(_folder, folder);
            if (clubID != _data.ClubID || !Directory.Exists(path))
            {
                return files.ToArray();
            }
            var sent = Directory.CreateDirectory(Path.Combine(path, "Sent")).FullName;
            foreach (var file in Directory.GetFiles(path, "*.txt").OrderBy(f => f))
            {
                files.Add(new EventIntegrationFile { FileName = Path.GetFileNameWithoutExtension(file), Content = File.ReadAllLines(file) });
                File.Move(file, Path.Combine(sent, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(file)));
            }
            return files.ToArray();
        }

        private void Save()
        {
            DataFile.Save(_data, Path.Combine(_folder, "EventIntegration.xml"));
        }
    }

    public static class DataFile
    {
        public static T Load<T>(string path)
        {
            using (var reader = new StreamReader(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static void Save<T>(T data, string path)
        {
            using (var writer = new StreamWriter(path, false))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data);
            }
        }
    }
}
