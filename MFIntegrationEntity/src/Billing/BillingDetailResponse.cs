/*
 * Groups billing chits with their run parameters for XML, where each chit is written as a Chit
 * element; Parms stays null until set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace MFIntegrationEntity.Billing
{
    [Serializable]
    public class BillingDetailResponse
    {
        public BillingDetailResponse()
        {
            Chits = new List<BillingCHIT>();
            Parms = null;
        }

        [XmlArrayItem("Chit")]
        public List<BillingCHIT> Chits { get; set; }

        public BillingParams Parms { get; set; }
    }
}
