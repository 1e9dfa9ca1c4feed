/*
 * Models one billing chit: a header naming the member and chit, and a list of line items. Server
 * and ServerName go into data contracts but not into XML; MemberNumber and RegistrantID go into
 * neither.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MFIntegrationEntity.Billing
{
  [DataContract]
    public class BillingCHIT
    {
        public BillingCHIT()
        {
            ChitDetails = new List<ChitDetail>();
            ChitHeader = new ChitHeader();
        }

        [XmlIgnoreAttribute] public string MemberNumber { get; set; }
        [XmlIgnoreAttribute] public int RegistrantID { get; set; }
        [DataMember] [XmlIgnoreAttribute] public string Server { get; set; }
        [DataMember] [XmlIgnoreAttribute] public string ServerName { get; set; }

        [DataMember]
        public ChitHeader ChitHeader { get; set; }

        [DataMember]
        public List<ChitDetail> ChitDetails { get; set; }

        /// <summary>
        /// The initializer runs after the constructor, so ChitDetails stays the empty list while
        /// the default header is replaced by one built from the arguments.
        /// </summary>
        public static BillingCHIT CreateCHIT(string refNumber, string memberNum, string memberName, string covers, string chitNumber, int registrantID)
        {
            return new BillingCHIT { MemberNumber = memberNum,
                ChitHeader = new ChitHeader(refNumber, memberNum, memberName, covers, chitNumber), RegistrantID = registrantID };
        }
    }
}
