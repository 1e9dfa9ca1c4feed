/*
 * Holds one linked registration and turns it into a single comma-separated export line. The
 * DataContract attributes decide what DataContractSerializer reads and writes. Only members marked
 * DataMember take part, so the three unmarked properties stay out of that serialized form. Export
 * is the only behavior.
 */
using System;
using System.Runtime.Serialization;

namespace MFIntegrationEntity.Event
{
    [DataContract]
    public class LinkedRegistration
    {
        public LinkedRegistration()
        {
        }

        [DataMember(Name = "MemberNumber")]
        public string MemberNumber { get; set; }

        [DataMember(Name = "RegistrantID")]
        public int RegistrantID { get; set; }

        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "MiddleName")]
        public string MiddleName { get; set; }

        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember(Name = "RegistrationID")]
        public int RegistrationID { get; set; }

        [DataMember(Name = "BillingCode")]
        public string BillingCode { get; set; }

        [DataMember(Name = "BillingCodeDescription")]
        public string BillingCodeDescription { get; set; }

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

        /// <summary>
        /// This property and the next two have no DataMember attribute, so DataContractSerializer
        /// skips all three and they live only in memory.
        /// </summary>
        public int ResponsibilityOf { get; set; }

        public int ItemQuantity { get; set; }

        public bool IsBreakoutHeadcount { get; set; }

        [DataMember(Name = "ServerUserID")]
        public string ServerUserID { get; set; }


        [DataMember(Name = "ServerUserName")]
        public string ServerUserName { get; set; }
        public string Export(string fileType)
        {
            var defaultBillCode = "[BILLINGCODE]";
            // This is an exact, case-sensitive match: only "G" picks the guest placeholder, so "g"
            // keeps the standard one.
            if (this.RegistrantType == "G")
            {
                defaultBillCode = "[GUEST-BILLINGCODE]";
            }
            // Format names match without regard to case, so "jcm" works too; any other name yields
            // an empty string rather than an error.
            switch (fileType.ToUpper())
            {
                case "JCM":
                    // Example: MemberNumber "A12", an empty BillingCode and RegistrantType "G"
                    // give "A12,[GUEST-BILLINGCODE],1,0". The third and fourth columns are always
                    // 1 and 0 here.
                    return
                       String.Format("{0},{1},{2},{3}",
                        this.MemberNumber,
                        string.IsNullOrEmpty(this.BillingCode) ? defaultBillCode : this.BillingCode,
                        1,
                        0);
                default: return "";
            }

        }
    }


}
