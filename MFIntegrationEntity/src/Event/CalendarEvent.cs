/*
 * Describes a calendar event with its registration status counts and, through
 * ReadBreakoutHeadCount, the per-heading breakout setup read from an XML column of a data row.
 * Each heading element becomes a CalendarEventBreakoutInfo appended to BreakoutHeadcounts, and
 * BreakoutHeadcount records whether breakouts are switched on. BookingDetail and
 * CalendarEventDetail pair an event with its user registrations; only CalendarEventDetail starts
 * that list empty, while BookingDetail leaves it null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using System.Xml.Linq;
using MFUtility.Utility.StringExtensions;

namespace MFIntegrationEntity.Event
{
    [DataContract]
    public class CalendarEvent
    {
        public CalendarEvent()
        {
            BreakoutHeadcounts = new List<CalendarEventBreakoutInfo>();
        }

        [DataMember(Name = "ID")]
        public string ID { get; set; }

        [DataMember(Name = "EventDate")]
        public DateTime EventDate { get; set; }

        [DataMember(Name = "EventDateEnd")]
        public DateTime EventDateEnd { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "RegistrationCount")]
        public int RegistrationCount { get; set; }

        [DataMember(Name = "CheckedInCount")]
        public int CheckedInCount { get; set; }

        [DataMember(Name = "ConfirmedCount")]
        public int ConfirmedCount { get; set; }

        [DataMember(Name = "ReadyForBillingCount")]
        public int ReadyForBillingCount { get; set; }

        [DataMember(Name = "BilledCount")]
        public int BilledCount { get; set; }

        [DataMember(Name = "TotalHeadCount")]
        public int TotalHeadCount { get; set; }

        [DataMember(Name = "SalesArea")]
        public string SalesArea { get; set; }

        [DataMember]
        public List<CalendarEventBreakoutInfo> BreakoutHeadcounts { get; set; }

        [DataMember]
        public bool BreakoutHeadcount { get; set; }

        /// <summary>
        /// Reads the XML from the CLUBCAL_REG_CONFIG_XML column; a missing column makes the indexer
        /// throw, and a database null turns into an empty string, which leaves the object
        /// unchanged.
        /// </summary>
        public void ReadBreakoutHeadCount(DataRow dr)
        {
            string breakoutXml = dr["CLUBCAL_REG_CONFIG_XML"].ToString();
            if (!string.IsNullOrEmpty(breakoutXml))
            {
                // Malformed XML throws here from XDocument.Parse.
                var xmlDoc = XDocument.Parse(breakoutXml);
                // Takes every element at any depth below the root, so REG_HEADCOUNT is found
                // wherever it is nested.
                var nodes = xmlDoc.Root.DescendantNodes().OfType<XElement>();

                // Take(1) before SingleOrDefault yields the first match or null, so extra
                // REG_HEADCOUNT elements are ignored instead of throwing.
                XElement headCounts = (from e in nodes where e.Name == "REG_HEADCOUNT" select e).Take(1).SingleOrDefault();
                if (headCounts != null)
                {
                    // Only the text "1" turns breakouts on; "0", "true" or a missing attribute
                    // gives false. With no REG_HEADCOUNT at all, the flag keeps its earlier value.
                    BreakoutHeadcount = (headCounts.Attribute("BRKOUT_FLAG") != null) ? (headCounts.Attribute("BRKOUT_FLAG").Value == "1") : false;
                }

                if (BreakoutHeadcount == true)
                {
                    // Headings are looked up only among direct children of REG_HEADCOUNT, not
                    // deeper. Without HC_HEADINGS there are no breakouts.
                    XElement headings = (from e in headCounts.Elements() where e.Name == "HC_HEADINGS" select e).Take(1).SingleOrDefault();

                    CalendarEventBreakoutInfo brk;
                    
                    // Each child of HC_HEADINGS becomes one entry, whatever its element name.
                    foreach (XElement elem in (headings != null ? headings.Elements() : Enumerable.Empty<XElement>()))
                    {
                        brk = new CalendarEventBreakoutInfo();
                        
                        // Absent attributes leave the defaults: null strings, false and zero. For
                        // example HEADING="Adults" NO="2" EXCL_TOTAL="1" gives Heading Adults,
                        // Number 2 and ExcludeTotal true, with MinCount and MaxCount at 0.
                        if (elem.Attribute("HEADING") != null) { brk.Heading = elem.Attribute("HEADING").Value; }
                        if (elem.Attribute("ABBREV") != null) { brk.Abbreviation = elem.Attribute("ABBREV").Value; }
                        if (elem.Attribute("EXCL_TOTAL") != null) { brk.ExcludeTotal = elem.Attribute("EXCL_TOTAL").Value == "1"; }
                        if (elem.Attribute("MINCOUNT") != null) { brk.MinCount = elem.Attribute("MINCOUNT").Value.ToInt(); }
                        if (elem.Attribute("MAXCOUNT") != null) { brk.MaxCount = elem.Attribute("MAXCOUNT").Value.ToInt(); }
                        if (elem.Attribute("NON_MEMBER") != null) { brk.NonMember = elem.Attribute("NON_MEMBER").Value == "1"; }
                        if (elem.Attribute("NO") != null) { brk.Number = elem.Attribute("NO").Value.ToInt(); }
                        if (elem.Attribute("BILLING_CODE") != null) { brk.BillingCode = elem.Attribute("BILLING_CODE").Value; }

                        // The list is not cleared first, so calling the method twice on one event
                        // doubles the entries.
                        BreakoutHeadcounts.Add(brk);
                    }

                    headings = null;
                }

                headCounts = null;
                nodes = null;
                xmlDoc = null;
            }
        }
    }

    /// <summary>
    /// One breakout heading of an event's headcount. HeadCount is not read from the XML and stays 0
    /// unless assigned.
    /// </summary>
    [DataContract]
    public class CalendarEventBreakoutInfo
    {
        public CalendarEventBreakoutInfo()
        {

        }

        [DataMember]
        public string Heading { get; set; }

        [DataMember]
        public string Abbreviation { get; set; }

        [DataMember]
        public string BillingCode { get; set; }

        [DataMember]
        public bool ExcludeTotal { get; set; }

        [DataMember]
        public int MinCount { get; set; }

        [DataMember]
        public int MaxCount { get; set; }

        [DataMember]
        public bool NonMember { get; set; }

        [DataMember]
        public int Number { get; set; }

        [DataMember]
        public int HeadCount { get; set; }
    }

    /// <summary>
    /// Unlike CalendarEventDetail, the constructor leaves UserRegistrations null.
    /// </summary>
    [DataContract]
    public class BookingDetail
    {
        public BookingDetail()
        {

        }

        [DataMember]
        public CalendarEvent EventObj { get; set; }

        [DataMember(Name = "UserRegistrations")]
        public List<UserRegistration> UserRegistrations { get; set; }
    }

    [DataContract]
    public class CalendarEventDetail
    {
        public CalendarEventDetail()
        {
            UserRegistrations = new List<UserRegistration>();
        }

        [DataMember]
        public CalendarEvent EventObj { get; set; }

        [DataMember(Name = "UserRegistrations")]
        public List<UserRegistration> UserRegistrations { get; set; }
    }
}
