/*
 * Maps roster member data between JSON and flat field lookups, and wraps a member for
 * data-contract serialization. MemberJson is filled from a Newtonsoft JObject. ReadProperty reads
 * either a plain property or the "value" child of a wrapped one. GetMemberProperty then turns a
 * mapping field name into a string, trying named member fields first, then A1_ to A5_ address
 * parts, then CUSTOMFIELDn entries. Given a transform option, it also splits a "City, State Zip"
 * value into keys of TransformedFieldValues, which builds up across calls. Members and
 * MembershipData nest a Member built from an EncoreMember and pass Dispose down that chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MFIntegrationEntity.Fennotra;
using Newtonsoft.Json.Linq;

namespace MFIntegrationEntity.Roster 
{
    /// <summary>
    /// Envelope of three required strings. Because of IsRequired, DataContractSerializer rejects
    /// input that lacks any of them, and Order fixes Version, CompanyCode, Result as the serialized
    /// sequence.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JsonResult
    {
        [DataMemberAttribute(Name = "Version", Order=1, IsRequired = true)]
        public string Version;
        [DataMemberAttribute(Name = "CompanyCode", Order = 2, IsRequired = true)]
        public string CompanyCode;
        [DataMemberAttribute(Name = "Result", Order = 3, IsRequired = true)]
        public string Result;
    }

    /// <summary>
    /// Flat member record whose data member names match the field names. All members are optional,
    /// so missing strings deserialize as null.
    /// </summary>
    [DataContract]
    public class MemberJson 
    {
        [DataMemberAttribute(Name = "MemberId", IsRequired = false)]
        public string MemberId;
        [DataMemberAttribute(Name = "ParentMemberId", IsRequired = false)]
        public string ParentMemberId;
        [DataMemberAttribute(Name = "MemberNumber", IsRequired = false)]
        public string MemberNumber;
        [DataMemberAttribute(Name = "Title", IsRequired = false)]
        public string Title;
        [DataMemberAttribute(Name = "FirstName", IsRequired = false)]
        public string FirstName;
        [DataMemberAttribute(Name = "MiddleName", IsRequired = false)]
        public string MiddleName;
        [DataMemberAttribute(Name = "LastName", IsRequired = false)]
        public string LastName;
        [DataMemberAttribute(Name = "Suffix", IsRequired = false)]
        public string Suffix;
        [DataMemberAttribute(Name = "FamiliarName", IsRequired = false)]
        public string FamiliarName;
        [DataMemberAttribute(Name = "BirthDate", IsRequired = false)]
        public string BirthDate;
        [DataMemberAttribute(Name = "Gender", IsRequired = false)]
        public string Gender;
        [DataMemberAttribute(Name = "MarriageStatus", IsRequired = false)]
        public string MarriageStatus;
        [DataMemberAttribute(Name = "CellPhone", IsRequired = false)]
        public string CellPhone;
        [DataMemberAttribute(Name = "BusinessTitle", IsRequired = false)]
        public string BusinessTitle;
        [DataMemberAttribute(Name = "Employer", IsRequired = false)]
        public string Employer;
        [DataMemberAttribute(Name = "Occupation", IsRequired = false)]
        public string Occupation;
        [DataMemberAttribute(Name = "MemberStatus", IsRequired = false)]
        public string MemberStatus;
        /// <summary>
        /// GetMemberProperty reports the Value of the first entry marked Primary when MEMBERTYPE is
        /// requested.
        /// </summary>
        [DataMemberAttribute(Name = "MemberTypes", IsRequired = false)]
        public List<MemberType> MemberTypes;
        
        /// <summary>
        /// Joined with no separator when the NOTES field is requested, so notes "a" and "b" give
        /// "ab".
        /// </summary>
        [DataMemberAttribute(Name = "Notes", IsRequired = false)]
        public List<string> Notes;
        [DataMemberAttribute(Name = "DateJoined", IsRequired = false)]
        public string DateJoined;
        [DataMemberAttribute(Name = "PhotoFileName", IsRequired = false)]
        public string PhotoFileName;

        /// <summary>
        /// Creates every collection so GetMemberProperty can read Count and iterate without null
        /// checks. DataContractSerializer does not run constructors, so a deserialized instance has
        /// these lists only if the data carries them.
        /// </summary>
        public MemberJson()
        {
            Addresses = new List<Address>();
            Emails = new List<Email>();
            CustomRosterFields = new List<Field>();
            Notes = new List<string>();
            MemberTypes = new List<MemberType>();
            TransformedFieldValues = new Hashtable();
        }

        /// <summary>
        /// Sets only the id and name fields, with every list and the hashtable empty; basicInfo is
        /// not read.
        /// </summary>
        public MemberJson(JObject json, Boolean basicInfo) : this()
        {
            // MemberId is read as the raw token, while middleName below is read from its nested
            // "value" child.
            MemberId = ReadProperty(json, "memberId",false);            
            ParentMemberId = ReadProperty(json, "parentMemberId");
            FirstName = ReadProperty(json, "firstName");
            MiddleName = ReadProperty(json, "middleName",true);
            LastName = ReadProperty(json, "lastName");
        }
        
        /// <summary>
        /// Full read from JSON. It repeats the default constructor's collection setup itself, since
        /// it does not chain to this(). Gender, occupation, notes, member types and custom fields
        /// are not read, so they stay null or empty.
        /// </summary>
        public MemberJson(JObject json)
        {
            Addresses = new List<Address>();
            Emails = new List<Email>();
            CustomRosterFields = new List<Field>();
            Notes = new List<string>();
            MemberTypes = new List<MemberType>();
            TransformedFieldValues = new Hashtable();

            MemberId = ReadProperty(json, "memberId");
            MemberNumber = ReadProperty(json, "memberNumber");
            ParentMemberId = ReadProperty(json, "parentMemberId");
            FirstName = ReadProperty(json, "firstName");
            MiddleName = ReadProperty(json, "middleName",true);
            LastName = ReadProperty(json, "lastName");
            Suffix = ReadProperty(json, "suffix",true);
            Title = ReadProperty(json, "title",true);
            CellPhone = ReadProperty(json, "cellPhone",true);
            Employer = ReadProperty(json, "employer");
            BirthDate = ReadProperty(json, "birthDate",true);

            // A missing "addresses" or "email" key leaves that list empty.
            foreach (JObject jo in (json["addresses"] ?? new JArray()).Children())
            {
                // Each array element is cast to JObject by the foreach. Only these seven parts are
                // read, so City, State, Country and Address2 to Address5 stay unset on addresses
                // built here.
                Address ca = new Address();
                ca.LocationType = ReadProperty(jo, "addressType");           // 'HOME'
                ca.Location = ReadProperty(jo, "location");                  // 'United States'
                // Read raw, so an array value comes back as its JSON text rather than as joined
                // lines.
                ca.StreetAddress = ReadProperty(jo, "addressLines");
                ca.ZipCode = ReadProperty(jo, "zipCode", true);
                ca.Telephone = ReadProperty(jo, "phoneNumber", true);
                ca.Fax = ReadProperty(jo, "fax", true);
                ca.AltPhone = ReadProperty(jo, "alternatePhone",true);
                Addresses.Add(ca);
            }

            foreach (JObject jo in (json["email"] ?? new JArray()).Children())
            {
                // Both parts come from nested "value" children, giving empty strings where a part
                // is absent.
                Email cm = new Email();
                cm.EmailAddress = ReadProperty(jo, "email",true);
                cm.EmailType = ReadProperty(jo, "type",true);
                Emails.Add(cm);
            }
        }

        [DataMemberAttribute(Name = "Addresses", IsRequired = false)]
        public List<Address> Addresses { get; set; }
        [DataMemberAttribute(Name = "Emails", IsRequired = false)]
        public List<Email> Emails { get; set; }
        [DataMemberAttribute(Name = "CustomRosterFields", IsRequired = false)]
        public List<Field> CustomRosterFields { get; set; }
        /// <summary>
        /// Output of the ADR_CSZ transforms. XmlIgnore keeps it out of XmlSerializer output, and
        /// since it has no DataMember attribute, DataContractSerializer skips it too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Hashtable TransformedFieldValues { get; set; }

        /// <summary>
        /// Get member value for a roster field mapping. 
        /// ADR_CSZ means this is a combined City, State and Zip field - this function parses it
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string GetMemberProperty(string fieldName, string transformOption)
        {
            // Starts empty so an unmatched name falls through to the address and custom-field
            // lookups below.
            string retVal = "";
            // Named fields match case-insensitively through ToUpper.
            switch (fieldName.ToUpper())
            {
                case "MEMBERNUMBER":
                    retVal = MemberNumber;
                    break;
                case "LASTNAME":
                    retVal = this.LastName;
                    break;
                case "FIRSTNAME":
                    retVal = this.FirstName;
                    break;
                case "MIDDLENAME":
                    retVal = this.MiddleName;
                    break;
                case "TITLE":
                    retVal = this.Title;
                    break;
                case "SUFFIX":
                    retVal = this.Suffix;
                    break;
                case "BIRTHDATE":
                    retVal = this.BirthDate;
                    break;
                case "FAMILIARNAME":
                    retVal = this.FamiliarName;
                    break;
                case "GENDER":
                    retVal = this.Gender;
                    break;
                case "CELLPHONE":
                    retVal = this.CellPhone;
                    break;
                case "EMPLOYER":
                    retVal = this.Employer;
                    break;
                case "BUSINESSTITLE":
                    retVal = this.BusinessTitle;
                    break;
                case "OCCUPATION":
                    retVal = this.Occupation;
                    break;
                case "NOTES":
                    foreach (string note in Notes)
                        retVal += note;
                    break;
                case "MEMBERSTATUS":
                    retVal = this.MemberStatus;
                    break;
                case "MEMBERTYPE":
                    if(MemberTypes.Count >0)
                    {
                        // Take(1) before SingleOrDefault means several primaries yield the first
                        // one rather than an exception. With none, the result is null and retVal
                        // stays empty.
                        MemberType mt = MemberTypes.Where(m => m.Primary).Take(1).SingleOrDefault();
                        if(mt != null)
                            retVal = mt.Value;
                    }
                    break;
                case "PRIMARYEMAIL":
                    if (Emails.Count > 0)
                    {
                        Email contactEmail = Emails.Where(c => c.IsPrimary).Take(1).SingleOrDefault();
                        if (contactEmail != null)
                            retVal = contactEmail.EmailAddress;
                    }
                    break;
                default: // nothing yet
                    break;
            }

            // The fallback lookups run whenever the switch left null or "", including a known
            // field that is simply empty.
            if (string.IsNullOrEmpty(retVal))
            { 
                // check for addresses that start with A1_A5_ if still no value
                if(fieldName.StartsWith("A1_") || fieldName.StartsWith("A2_") || fieldName.StartsWith("A3_") || fieldName.StartsWith("A4_") || fieldName.StartsWith("A5_"))
                {
                    // The digit after 'A' picks a 1-based address, so "A2_CITY" gives IDX 2 and
                    // reads Addresses[1]. This prefix test is case-sensitive, unlike the switch
                    // above.
                    int IDX = Convert.ToInt32(fieldName.Substring(1,1));

                    // With fewer addresses than IDX, the value stays empty and nothing is indexed.
                    if(Addresses.Count >= IDX)
                    {
                        Address ca = Addresses[IDX - 1];
                        // Strips "A2_" and uppercases the rest so the part name matches
                        // case-insensitively. fieldName keeps this stripped form for the
                        // custom-field test below.
                        fieldName = fieldName.Substring(3).ToUpper();

                        switch(fieldName)
                        {
                            case "LOCATIONTYPE": 
                                retVal = ca.LocationType;
                                break;
                            case "LOCATION":
                                retVal = ca.Location;
                                break;
                            case "STREETADDRESS":
                                retVal = ca.StreetAddress;
                                break;
                            case "ADDRESS2":
                                retVal = ca.Address2;
                                break;
                            case "ADDRESS3":
                                retVal = ca.Address3;
                                break;
                            case "ADDRESS4":
                                retVal = ca.Address4;
                                break;
                            case "ADDRESS5":
                                retVal = ca.Address5;
                                break;
                            case "CITY":
                                retVal = ca.City;
                                break;
                            case "STATE":
                                retVal = ca.State;
                                break;
                            case "ZIPCODE":
                                retVal = ca.ZipCode;
                                break;
                            case "COUNTRY":
                                retVal = ca.Country;
                                break;
                            case "TELEPHONE":
                                retVal = ca.Telephone;
                                break;
                            case "ALTPHONE":
                                retVal = ca.AltPhone;
                                break;
                            default:
                                break;
                        }
                    }
                }

                /* check custom fields EX: CUSTOMFIELD5 , strip it off and convert to number for parsing.
                 * if field doesn't exist,test below will continue falling through, no value to return
                 */
                if (fieldName.StartsWith("CUSTOMFIELD", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The text after the 11-character prefix is parsed as an integer.
                    // "CUSTOMFIELD5" gives 5, while "CUSTOMFIELD" alone or "CUSTOMFIELDX" makes
                    // Convert.ToInt32 throw FormatException.
                    int cfIndex = Convert.ToInt32(fieldName.Substring(11));
                    // The number is matched against each field's Name as text, so field "5" is
                    // found however many custom fields there are.
                    if (this.CustomRosterFields.Count > 0)
                    {
                        // Parsing and then converting back to text normalizes the number, so
                        // "CUSTOMFIELD05" looks for a field whose Name is "5".
                        Field cf = CustomRosterFields.Where(c => c.Name == cfIndex.ToString()).Take(1).SingleOrDefault();
                        if (cf != null)
                            retVal = cf.Value;
                    }
                }
            }
            // This code removes the address into the individual components to be saved in a new member
            if (!string.IsNullOrEmpty(transformOption))
            {
                // This property is not a data member and deserialization skips constructors, so it
                // can be null on a deserialized instance.
                if (TransformedFieldValues == null)
                {
                    TransformedFieldValues = new Hashtable();
                }

                // Any other non-empty option creates the table but writes nothing to it.
                if (transformOption == "ADR_CSZ" || transformOption == "ADR2_CSZ")  // City, State zip address
                {
                    string prefix = "ADR_";
                    if (transformOption == "ADR2_CSZ")
                    {
                        prefix = "ADR2_";
                    }
                    // Worked example: "Springfield, IL 62704" sets CITY to "Springfield", STATE to
                    // "IL" and POSTALCODE to "62704". Split always returns at least one element,
                    // so CITY is always written, even as an empty string for a null retVal.
                    string[] temp = (retVal ?? "").Split(',');
                    if (temp.Length >= 1)
                    {
                        // Entries are only set, never cleared, so a key not written by this call
                        // keeps its value from an earlier call with the same prefix.
                        TransformedFieldValues[prefix + "CITY"] = temp[0];

                        if (temp.Length > 1)
                        {
                            // split out the state / postal code
                            string[] temp2 = temp[1].Trim().Split(' ');

                            // "Springfield, IL" has a single piece after the comma, so only STATE
                            // is set, to "IL". Pieces beyond the second, as in "IL 62704 1234",
                            // are ignored, and so is any text after a second comma.
                            if (temp2.Length > 1)
                            {
                                TransformedFieldValues[prefix + "STATE"] = temp2[0].Trim();
                                TransformedFieldValues[prefix + "POSTALCODE"] = temp2[1].Trim();
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(temp[1].Trim()))
                                    TransformedFieldValues[prefix + "STATE"] = temp[1].Trim();
                            }
                        }
                    }
                }
            }

            // The transform only fills the table; retVal is returned as it was looked up.
            return retVal;            
        }
    
        /// <summary>
        /// return the specified field from a json object
        /// </summary>
        /// <param name="json"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public string ReadProperty(JObject json, string property, Boolean readValue = false)
        {
            
            // The indexer gives null for a missing key, so an absent property yields "" rather
            // than null.
            if (json[property] != null)
            {
                if (!readValue)
                {
                    // A string value comes back without quotes; an object or array comes back as
                    // its JSON text.
                    return json[property].ToString();
                } 
                else 
                {
                    // if no value, return EMPTY string
                    if (json[property]["value"] != null)
                    {
                        // With readValue, the property is expected as a wrapper such as
                        // {"middleName":{"value":"Ann"}}, which yields "Ann". A wrapper without
                        // "value" falls through to "".
                        return json[property]["value"].ToString();
                    }
                }
            }
            return "";
        }
    }

    #region Member object returns from MAX

    /// <summary>
    /// Outer wrapper. The parameterless constructor leaves MembershipData null, which Dispose
    /// checks for.
    /// </summary>
    [DataContract]
    public class Members : IDisposable
    {
        public Members() { }

        /// <summary>
        /// Builds the chain Members, then MembershipData, then Member from one EncoreMember.
        /// </summary>
        public Members(EncoreMember inMember)
        {
            MembershipData = new MembershipData(inMember);
        }

        #region Properties
        [DataMember]
        public MembershipData MembershipData { get; set; }

        #endregion Properties

        #region IDisposable Members

        public void Dispose()
        {
            if (MembershipData != null)
            {
                MembershipData.Dispose();
            }
        }

        #endregion

       

    }

    [DataContract]
    public class MembershipData : IDisposable
    {
        #region Constructors

        /// <summary>
        /// The default constructor gives an empty Member, so Member is set unless it is
        /// deserialized without one or assigned null later.
        /// </summary>
        public MembershipData()
        {
            Member = new Member();
        }

        public MembershipData(EncoreMember inMember)
        {
            Member = new Member(inMember);
        }
#endregion

        #region Properties
        /// <summary>
        /// Neither constructor fills Version or CompanyCode.
        /// </summary>
        [DataMember(Name = "Version", IsRequired = false)]
        public string Version { get; set; }

        [DataMember(Name = "CompanyCode", IsRequired = false)]
        public string CompanyCode { get; set; }

        [DataMember(Name = "Member", IsRequired = false)]
        public Member Member { get; set; }

        #endregion Properties

        #region IDisposable Members

        /// <summary>
        /// Passes through to the virtual overload so a subclass can extend cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of properties, not this
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            
            // Member is disposed whether disposing is true or false.
            if (Member != null)
            {
                Member.Dispose();
            }
        }

        #endregion
    }
#endregion
}
