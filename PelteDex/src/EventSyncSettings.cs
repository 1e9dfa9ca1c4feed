/*
 * Holds sync settings persisted as XML with XmlSerializer, with one ReservationTypeSettings block
 * each for event registration, bookings and tee times. The static Load and Save methods read or
 * overwrite a whole file at a time.
 */
using MFIntegrationEntity.Event;
using System;
using System.IO;
using System.Xml.Serialization;

namespace PelteDex
{
    [Serializable()]
    public class EventSyncSettings
    {

        /// <summary>
        /// Creating the blocks here means new settings, and settings loaded from a missing file,
        /// never have null blocks.
        /// </summary>
        public EventSyncSettings()
        {
            this.Bookings = new ReservationTypeSettings();
            this.EventRegistration = new ReservationTypeSettings();
            this.TeeTimes  = new ReservationTypeSettings();
        }

        public string ClubID { get; set; }
        public string FileLocation { get; set; }
        public string JonasProduct { get; set; }
        public string SharedKey { get; set; }
        public ReservationTypeSettings EventRegistration { get; set; }
        public ReservationTypeSettings Bookings { get; set; }
        public ReservationTypeSettings TeeTimes { get; set; }

       

        /// <summary>
        /// Returns default settings when the file is missing. A file that exists but does not match
        /// this type makes Deserialize throw to the caller.
        /// </summary>
        public static EventSyncSettings Load(string settingsFile)
        {
            EventSyncSettings result = new EventSyncSettings();            
            if (File.Exists(settingsFile))
            {
                using (StreamReader reader = new StreamReader(settingsFile))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(EventSyncSettings));
                    result = (EventSyncSettings)serializer.Deserialize(reader);
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Overwrites the file, serializing by the runtime type of settingsObj.
        /// </summary>
        public static void Save(EventSyncSettings settingsObj, string settingsFile)
        {
            XmlSerializer serializer = new XmlSerializer(settingsObj.GetType());
            using (StreamWriter writer = new StreamWriter(settingsFile, false))
            {
                serializer.Serialize(writer, settingsObj);
            }
        }
    }

    [Serializable()]
    public class ReservationTypeSettings
    {
        public bool Include { get; set; }
        public string DefaultMemberBillingCode { get; set; }
        public string DefaultGuestBillingCode { get; set; }
        public string FileLocation { get; set; }
       
    }
}
