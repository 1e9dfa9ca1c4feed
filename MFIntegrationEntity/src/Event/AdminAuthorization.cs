/*
 * Carries an admin authorization result: a success flag, admin identity, three feature switches
 * and club details. No property has DataMember, so data-contract serialization writes none of
 * them.
 */
using System.Runtime.Serialization;

namespace MFIntegrationEntity.Event
{
    [DataContract]
    public class AdminAuthorization
    {
        public bool success { get; set; }

        public int AdminID { get; set; }
        public string Name { get; set; }
        public bool EnableTeeTimes { get; set; }
        public bool EnableEventReg { get; set; }
        public bool EnableAutoSettle { get; set; }
        public string AdminUrl { get; set; }
        public string ClubName { get; set; }
        public string CSMEmail { get; set; }
    }
}
