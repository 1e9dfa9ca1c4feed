/*
 * Carries the identifying fields at the top of a billing chit as plain strings. The five-argument
 * constructor, used by BillingCHIT.CreateCHIT, fills the reference, member number, member name,
 * covers and chit number; GenerateXml, EventName, EventDate and SalesArea stay null until
 * assigned.
 */
using System.Runtime.Serialization;

namespace MFIntegrationEntity.Billing
{
    [DataContract]
    public class ChitHeader
    {
        public ChitHeader()
        {
        }

        public ChitHeader(string refNumber, string memberNum, string memberName, string covers, string chitNumber)
        {
            ReferenceNumber = refNumber;
            MemberNumber = memberNum;
            MemberName = memberName;
            Covers = covers;
            ChitNumber = chitNumber;
        }

        [DataMember]
        public string ReferenceNumber { get; set; }
        [DataMember]
        public string MemberNumber { get; set; }
        [DataMember]
        public string MemberName { get; set; }
        [DataMember]
        public string Covers { get; set; }
        [DataMember]
        public string ChitNumber { get; set; }
        [DataMember]
        public string GenerateXml { get; set; }

      [DataMember]
      public string EventName { get; set; }

      [DataMember]
      public string EventDate { get; set; }

      [DataMember]
      public string SalesArea { get; set; }
   }
}
