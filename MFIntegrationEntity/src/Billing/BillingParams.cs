/*
 * Holds the options for a chit-creation run, all as strings. The constructor sets printing to "N"
 * and the creation option to "0", and gives each instance a fresh GUID.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MFIntegrationEntity.Billing
{
    [DataContract]
    public class BillingParams
    {
        public BillingParams()
        {
            PrintACopyOfEachChit = "N";
            // The GUID becomes 32 hex digits without hyphens.
            GUID = Guid.NewGuid().ToString().Replace("-", ""); 
            ChitCreationOption = "0";
        }

        [DataMember]
        public string CreateChitDated { get; set; }

        [DataMember]
        public string PrintACopyOfEachChit { get; set; }

        [DataMember]
        public string AssignChitsTo { get; set; }

        [DataMember]
        public string ChitCreationOption { get; set; }

        [DataMember]
        public string SettlementCode { get; set; }

        [DataMember]
        public string GUID { get; set; }
    }
}
