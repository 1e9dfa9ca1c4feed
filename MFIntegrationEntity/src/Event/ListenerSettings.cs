/*
 * Holds listener configuration and persists it as XML through XmlSerializer. Load returns a fresh
 * default object when the file is absent and the deserialized file otherwise; Save overwrites the
 * file with the object's current state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace MFIntegrationEntity.Event
{
    [Serializable]
    public class ListenerSettings
    {
        /// <summary>
        /// XmlSerializer runs this constructor before reading, so elements missing from the file
        /// keep these defaults: a sync interval of 4 and an empty location list.
        /// </summary>
        public ListenerSettings()
        {
            TeeTimesSyncInterval = 4;
            Locations = new List<Location>();
        }

        public int MF_ID { get; set; }
        public string Jonas_Product { get; set; }
        public string Jonas_Company_Number { get; set; }
        public string Jonas_Local_Save_Path { get; set; }
        public string Jonas_PVX_Path { get; set; }
        public string Jonas_INI_Path { get; set; }
        public string Jonas_Working_Path { get; set; }
        public string Jonas_App_Name { get; set; }
        public string Jonas_Argument { get; set; }
        public string Jonas_User { get; set; }
        public string Jonas_Pwd { get; set; }

        public List<Location> Locations { get; set; }

        public bool EnableTeeTimes { get; set; }
        public bool EnableEventReg { get; set; }
        public string TeeTimesURL { get; set; }
        public int TeeTimesSyncInterval { get; set; }

        public static ListenerSettings Load(string settingsFile)
        {
            ListenerSettings settingsObj = new ListenerSettings();
            // A missing file is not an error; content that does not match the type makes
            // Deserialize throw InvalidOperationException.
            if (File.Exists(settingsFile))
            {
                using (StreamReader sr = new StreamReader(settingsFile))
                {
                    XmlSerializer formatter = new XmlSerializer(typeof(ListenerSettings));
                    settingsObj = (ListenerSettings)formatter.Deserialize(sr);
                    sr.Close();
                }
            }
            return settingsObj;
        }

        /// <summary>
        /// settingsObj must not be null, since its runtime type picks the serializer; passing false
        /// for append replaces any existing file content.
        /// </summary>
        public static void Save(ListenerSettings settingsObj, string settingsFile)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(settingsObj.GetType());
            using (StreamWriter textWriter = new StreamWriter(settingsFile, false)) { xmlSerializer.Serialize(textWriter, settingsObj); }
        }
    }

    /// <summary>
    /// One location entry: its type, sales area, settlement code, the user to assign to, and an
    /// enabled flag.
    /// </summary>
    [Serializable]
    public class Location
    {
        public string LocationType { get; set; }
        public string SalesArea { get; set; }
        public string SettlementCode { get; set; }
        public string AssignToUser { get; set; }
        public bool Enabled { get; set; }

        public Location()
        {
        }
    }
}
