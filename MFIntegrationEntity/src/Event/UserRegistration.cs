/*
 * Holds a main event registration with its linked registrations and breakout headcounts, exports
 * it as a comma-separated line, and fills breakout counts from an XML blob. ReadBreakoutHeadCount
 * only updates entries already present in BreakoutHeadcounts, so that list must be assigned before
 * the call. The constructor creates LinkedRegistrations but leaves BreakoutHeadcounts null.
 * HC_ITEM describes one headcount item, and its NO and HEADCOUNT attribute names match the ones
 * the reader looks for.
 */
using MFUtility.Utility.StringExtensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web;
using System.Xml.Linq;

namespace MFIntegrationEntity.Event
{
    [DataContract]
    public class UserRegistration
    {
        public UserRegistration()
        {
            LinkedRegistrations = new List<LinkedRegistration>();
        }

        [DataMember(Name = "MemberNumber")]
        public string MemberNumber { get; set; }

        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "MiddleName")]
        public string MiddleName { get; set; }

        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember(Name = "RegistrantID")]
        public int RegistrantID { get; set; }

        [DataMember(Name = "RegistrationID")]
        public int RegistrationID { get; set; }

        [DataMember(Name = "BillingCode")]
        public string BillingCode { get; set; }

        [DataMember(Name = "BillingCodeDescription")]
        public string BillingCodeDescription { get; set; }

        [DataMember(Name = "AdditionalHeadCount")]
        public int AdditionalHeadCount { get; set; }

        [DataMember(Name = "RegistrationNotes")]
        public string RegistrationNotes { get; set; }

        [DataMember(Name = "AdminNotes")]
        public string AdminNotes { get; set; }

        [DataMember(Name = "CheckedIn")]
        public bool CheckedIn { get; set; }

        [DataMember(Name = "Confirmed")]
        public bool Confirmed { get; set; }


        [DataMember(Name = "ConfirmationDate")]
        public DateTime ConfirmationDate { get; set; }


        [DataMember(Name = "RegistrationDate")]
        public DateTime RegistrationDate { get; set; }

        [DataMember(Name = "Billed")]
        public bool Billed { get; set; }

        [DataMember(Name = "RegistrantType")]
        public string RegistrantType { get; set; }

        [DataMember(Name = "LinkedRegistrations")]
        public List<LinkedRegistration> LinkedRegistrations { get; set; }


        /// <summary>
        /// This DataMember has no Name, so the contract name is the property name itself.
        /// </summary>
        [DataMember]
        public List<CalendarEventBreakoutInfo> BreakoutHeadcounts { get; set; }


        [DataMember(Name = "ServerUserID")]
        public string ServerUserID { get; set; }


        [DataMember(Name = "ServerUserName")]
        public string ServerUserName { get; set; }

        /// <summary>
        /// Uses the same format choice and billing-code fallback as LinkedRegistration.Export, but
        /// the last two columns carry AdditionalHeadCount and LastName. Example: "B7", BillingCode
        /// "X1", AdditionalHeadCount 2 and LastName "Lee" give "B7,X1,2,Lee". Values are joined as
        /// they are, with no quoting.
        /// </summary>
        public string Export(string fileType)
        {
            var defaultBillCode = "[BILLINGCODE]";
            if (this.RegistrantType == "G")
            {
                defaultBillCode = "[GUEST-BILLINGCODE]";
            }
            switch (fileType.ToUpper())
            {
                case "JCM":
                    return
                       String.Format("{0},{1},{2},{3}",
                        this.MemberNumber,
                        string.IsNullOrEmpty(this.BillingCode) ? defaultBillCode : this.BillingCode,
                        this.AdditionalHeadCount,
                        this.LastName);
                default: return "";
            }

        }


        public void ReadBreakoutHeadCount(string userXml, bool reduceHeadCount = true)
        {
            // Does nothing when RegistrationID is 0 or less or the XML is empty; XDocument.Parse
            // throws on malformed text.
            if (RegistrationID > 0 && !string.IsNullOrEmpty(userXml))
            {
                XDocument xmlDoc = XDocument.Parse(userXml);
                // Collects every element below the root at any depth; the root element itself is
                // not included.
                var elementList = xmlDoc.Root.DescendantNodes().OfType<XElement>();
                // Picks the first USER_REG_HEADCOUNT element in document order, or null. Take(1)
                // keeps SingleOrDefault from throwing when there are several.
                var uregHeadCount = elementList.Where(e => e.Name == "USER_REG_HEADCOUNT").Take(1).SingleOrDefault();
                if (uregHeadCount != null)
                {
                    foreach (XElement head in uregHeadCount.Elements())
                    {
                        // A child without NO gets -1 and one without HEADCOUNT gets 0, so a
                        // numbered child that lacks HEADCOUNT resets that breakout's count to 0.
                        var  headNumber = head.Attribute("NO") != null ? head.Attribute("NO").Value.ToInt() : -1;
                        var headcount = head.Attribute("HEADCOUNT") != null ? head.Attribute("HEADCOUNT").Value.ToInt() : 0;
                        // Children whose number matches no breakout entry are skipped, and only
                        // the first matching entry is changed. Example: a child with NO="2"
                        // HEADCOUNT="5" sets the entry whose Number is 2 to 5, whatever the child
                        // element is named.
                        var breakOutHead = this.BreakoutHeadcounts.Where(num => num.Number == headNumber).Take(1).SingleOrDefault();
                        if (breakOutHead != null)
                        {
                            breakOutHead.HeadCount = headcount;
                        }
                    }
                }
                uregHeadCount = null;
                elementList = null;
                xmlDoc = null;
            }

        }
    }
    [Serializable]
    public class HC_ITEM
    {
        public HC_ITEM()
        {

        }

        /// <summary>
        /// The arguments come in the order EXCL_TOTAL, HEADCOUNT, HEADING, NO, and all four are
        /// kept as strings.
        /// </summary>
        public HC_ITEM(string ex, string hc, string heading, string no)
        {
            EXCL_TOTAL = ex;
            HEADCOUNT = hc;
            HEADING = heading;
            NO = no;
        }


        /// <summary>
        /// XmlAttribute makes XmlSerializer write each of these properties as an attribute of the
        /// item element rather than as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string EXCL_TOTAL { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string HEADCOUNT { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string HEADING { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string NO { get; set; }
    }
}
