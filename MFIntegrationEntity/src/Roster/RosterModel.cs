/*
 * Defines a data-contract roster model centred on Member, which holds one person's names, dates,
 * addresses, emails, member types, notes and custom fields, and is built either empty or from an
 * external source member record. GetMemberProperty turns a field-name token into a string by
 * running a fixed chain of steps: a named-field switch, a typed email lookup, an address subfield
 * lookup, a custom field lookup, and then transform options that can replace the value or write
 * pieces of it into TransformedFieldValues. Address, Email, MemberType and Field are plain
 * carriers read by that chain, and Member.Dispose clears and nulls several of Member's lists.
 * RosterFeedSettings builds an RSA-signed query string, and EntityValue and EntityUpdate carry
 * field changes for one entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Collections;
using MFUtility.Utility.StringExtensions;
using System.Security.Cryptography;
using System.Web;
using MFIntegrationEntity.Fennotra;


namespace MFIntegrationEntity.Roster
{
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization, so ImportType,
    /// CustomFields and TransformedFieldValues are never written that way. DataContractSerializer
    /// does not run constructors, so a deserialized Member has null lists wherever the data omits
    /// them.
    /// </summary>
    [DataContract]
    public class Member : IDisposable
    {
        [DataMember(Name = "MemberNumber", IsRequired = false)]
        public string MemberNumber;

        [DataMember(Name = "Title", IsRequired = false)]
        public string Title;

        [DataMember(Name = "FirstName", IsRequired = false)]
        public string FirstName;

        [DataMember(Name = "MiddleName", IsRequired = false)]
        public string MiddleName;

        [DataMember(Name = "LastName", IsRequired = false)]
        public string LastName;

        [DataMember(Name = "Suffix", IsRequired = false)]
        public string Suffix;

        [DataMember(Name = "FamiliarName", IsRequired = false)]
        public string FamiliarName;

        [DataMember(Name = "BirthDate", IsRequired = false)]
        public string BirthDate;

        [DataMember(Name = "Gender", IsRequired = false)]
        public string Gender;

        [DataMember(Name = "MarriageStatus", IsRequired = false)]
        public string MarriageStatus;

        [DataMember(Name = "ParentMemberNumber", IsRequired = false)]
        public string ParentMemberNumber;

        [DataMember(Name = "CellPhone", IsRequired = false)]
        public string CellPhone;

        [DataMember(Name = "BusinessTitle", IsRequired = false)]
        public string BusinessTitle;

        [DataMember(Name = "Employer", IsRequired = false)]
        public string Employer;

        [DataMember(Name = "Occupation", IsRequired = false)]
        public string Occupation;

        [DataMember(Name = "MemberStatus", IsRequired = false)]
        public string MemberStatus;

        [DataMember(Name = "MemberTypes", IsRequired = false)]
        public List<MemberType> MemberTypes;

        [DataMember(Name = "DateJoined", IsRequired = false)]
        public string DateJoined;

        [DataMember(Name = "DateResigned", IsRequired = false)]
        public string DateResigned;

        [DataMember(Name = "PhotoFileName", IsRequired = false)]
        public string PhotoFileName;

        /// <summary>
        /// Serialized by XmlSerializer as a Notes element with one Note child per entry;
        /// GetMemberProperty reads at most the first twelve entries.
        /// </summary>
        [XmlArray("Notes")]
        [XmlArrayItem("Note")]
        [DataMember(Name = "Notes", IsRequired = false)]
        public List<string> Notes;

        /// <summary>
        /// Allocates every collection up front, because GetMemberProperty reads Count and loops
        /// over these lists without checking them for null.
        /// </summary>
        public Member()
        {
            this.Addresses = new List<Address>();
            this.Emails = new List<Email>();
            this.CustomRosterFields = new List<Field>();
            this.MemberTypes = new List<MemberType>();
            this.Notes = new List<string>();
            this.TransformedFieldValues = new Hashtable();
            this.CustomFields = new Dictionary<string, string>();
        }

        /// <summary>
        /// Populates member information from EncoreMember record.
        /// </summary>
        /// <param name="inMember"></param>
        public Member(EncoreMember inMember)
        {
            this.Addresses = new List<Address>();
            this.Emails = new List<Email>();
            this.CustomRosterFields = new List<Field>();
            this.MemberTypes = new List<MemberType>();
            this.Notes = new List<string>();
            this.TransformedFieldValues = new Hashtable();
            this.CustomFields = new Dictionary<string, string>();

            // Addresses are added in source order, and that order matters: the A1_ to A5_ tokens
            // in GetMemberProperty select an address by its position in this list.
            if (inMember.Addresses != null && inMember.Addresses.Address != null)
            {
                foreach (EncoreMemberAddress addr in inMember.Addresses.Address)
                {
                    this.Addresses.Add(new Address(addr));
                }
            }

            // Each listed email keeps its own type and primary flag. The record's single Email is
            // then appended as a primary entry when it is non-empty, so two entries can be marked
            // primary; PRIMARYEMAIL takes the first one in list order, which is the one from the
            // list.
            if (inMember.Emails != null && inMember.Emails.Email != null)
            {
                foreach (var extEmail in inMember.Emails.Email)
                {
                    this.Emails.Add(new Email(extEmail.Email, extEmail.AddressTypeID, extEmail.FlagPrimary.ToBool()));
                }
                if (!string.IsNullOrEmpty(inMember.Email))
                {
                    this.Emails.Add(new Email(inMember.Email, "Primary", true));
                }
            }
            else
            {
                // With no email list, the single Email is always added as the primary entry, even
                // when it is null or empty, so Emails has at least one entry after this
                // constructor.
                this.Emails.Add(new Email(inMember.Email, "Primary", true));
            }

            // The source's MemberCode, JoinDate, Mobile and ParentMemberCode feed MemberNumber,
            // DateJoined, CellPhone and ParentMemberNumber.
            this.MemberNumber = inMember.MemberCode;
            this.Title = inMember.Title;
            this.FirstName = inMember.FirstName;
            this.MiddleName = inMember.MiddleName;
            this.LastName = inMember.LastName;
            this.Suffix = inMember.Suffix;
            this.FamiliarName = inMember.FamiliarName;
            this.DateJoined = inMember.JoinDate;
            this.CellPhone = inMember.Mobile;
            this.ParentMemberNumber = inMember.ParentMemberCode;

            if (inMember.ExtraInfoFields != null && inMember.ExtraInfoFields.ExtraInfoField != null)
            {
                foreach (var extraField in inMember.ExtraInfoFields.ExtraInfoField)
                {
                    // Dictionary.Add throws ArgumentException when an ExtraInfoID repeats and
                    // ArgumentNullException when it is null. Keys are stored exactly as received,
                    // but GetMemberProperty looks them up upper-cased with the default
                    // case-sensitive comparer, so a lower-case ID is never found.
                    CustomFields.Add(extraField.ExtraInfoID, extraField.GetFieldValue());
                }
            }
        }

        /// <summary>
        /// Not set by either constructor. GetMemberProperty compares it against literal import-type
        /// names to choose the email-type mapping and the custom-field lookup style.
        /// </summary>
        [XmlIgnore]
        public string ImportType{ get; set; }

        /// <summary>
        /// In GetMemberProperty, the key is the text after CUSTOMFIELD in the token, and the value
        /// is used as a Field name to search in CustomRosterFields.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> CustomFields { get; set; }

        /// <summary>
        /// Searched by Name. For most import types the Name must equal the decimal text of the
        /// custom field number.
        /// </summary>
        [DataMember(Name = "CustomRosterFields", IsRequired = false)]
        public List<Field> CustomRosterFields { get; set; }

        [DataMember(Name = "Addresses", IsRequired = false)]
        public List<Address> Addresses { get; set; }

        [DataMember(Name = "Emails", IsRequired = false)]
        public List<Email> Emails { get; set; }

        /// <summary>
        /// Side output of the ADR_CSZ and ADR2_CSZ transforms, keyed by strings such as ADR_CITY.
        /// Entries persist across calls, so a later call that writes only the city leaves an
        /// earlier STATE or POSTALCODE in place.
        /// </summary>
        [XmlIgnore]
        public Hashtable TransformedFieldValues { get; set; }

        /// <summary>
        /// Generic function that gets Roster information from roster extract
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string GetMemberProperty(string fieldName, string transformOption, string addressType = "")
        {
            // Starts from an empty string, so tokens that match nothing come back as "" rather
            // than null. Later steps run in a fixed order and can overwrite this value, and the
            // final Trim applies to every path. A null fieldName throws at the first ToUpper.
            string rosterValue = "";

            // The named tokens are matched case-insensitively here. The A1_ to A5_ prefix checks
            // further down are case-sensitive, so a1_city does not reach the address lookup.
            switch (fieldName.ToUpper())
            {
                case "MEMBERNUMBER":
                    rosterValue = this.MemberNumber;
                    break;
                case "LASTNAME":
                    rosterValue = this.LastName;
                    break;
                case "FIRSTNAME":
                    rosterValue = this.FirstName;
                    break;
                case "MIDDLENAME":
                    rosterValue = this.MiddleName;
                    break;
                case "TITLE":
                    rosterValue = this.Title;
                    break;
                case "SUFFIX":
                    rosterValue = this.Suffix;
                    break;
                case "BIRTHDATE":
                    rosterValue = this.BirthDate;
                    break;
                case "FAMILIARNAME":
                    rosterValue = this.FamiliarName;
                    break;
                case "GENDER":
                    rosterValue = this.Gender;
                    break;
                case "CELLPHONE":
                    rosterValue = this.CellPhone;
                    break;
                case "EMPLOYER":
                    rosterValue = this.Employer;
                    break;
                case "BUSINESSTITLE":
                    rosterValue = this.BusinessTitle;
                    break;
                case "OCCUPATION":
                    rosterValue = this.Occupation;
                    break;
                case "MARRIAGESTATUS":
                    rosterValue = this.MarriageStatus;
                    break;
                case "PARENTMEMBERNUMBER":
                    rosterValue = this.ParentMemberNumber;
                    // A member with no parent reports its own number, so a head member counts as
                    // its own parent.
                    if (string.IsNullOrEmpty(rosterValue)){
                        rosterValue = this.MemberNumber;
                    }
                    break;
                case "NOTES":
                    // Appends each non-empty note among the first twelve, followed by a newline.
                    // For example, notes "a", "", "b" produce "a", newline, "b", newline, and the
                    // final Trim removes the trailing newline.
                    for (int i = 0; i < 12; i++)
                    {
                        if (this.Notes.Count > i)
                        {
                            string note = this.Notes[i];
                            if (!string.IsNullOrEmpty(note))
                            {
                                rosterValue = rosterValue + note + Environment.NewLine;
                            }
                        }
                    }
                    break;
                case "MEMBERSTATUS":
                    rosterValue = this.MemberStatus;
                    break;
                case "DATEJOINED":
                    rosterValue = this.DateJoined.ToShortDate().ToString();
                    break;
                case "DATERESIGNED":
                    rosterValue = this.DateResigned.ToShortDate().ToString();
                    break;
                case "MEMBER ACT/CATEGORY":
                case "MEMBERTYPE":
                    // The alias and MEMBERTYPE both read entry 0 only. An empty list or a null
                    // first entry leaves the value empty.
                    if (this.MemberTypes.Count > 0 && this.MemberTypes != null && this.MemberTypes.Count >= 1)
                    {
                        MemberType mt = this.MemberTypes[0];
                        if (mt != null)
                        {
                            rosterValue = mt.Value;
                        }
                    }
                    break;
                case "MEMBERTYPE2":
                case "MEMBERTYPE3":
                case "MEMBERTYPE4":
                case "MEMBERTYPE5":
                case "MEMBERTYPE6":
                case "MEMBERTYPE7":
                case "MEMBERTYPE8":
                case "MEMBERTYPE9":
                case "MEMBERTYPE10":
                case "MEMBERTYPE11":
                case "MEMBERTYPE12":
                case "MEMBERTYPE13":
                case "MEMBERTYPE14":
                case "MEMBERTYPE15":
                case "MEMBERTYPE16":
                    if (this.MemberTypes.Count > 0)
                    {
                        // Strips the prefix and parses the rest. For example, MEMBERTYPE3 gives 3,
                        // which the decrement turns into index 2, the third entry.
                        string memberTypeNum = fieldName.ToUpper().Replace("MEMBERTYPE", "");
                        int memberTypeIndex = -1;
                        if (int.TryParse(memberTypeNum, out memberTypeIndex))
                        {
                            memberTypeIndex--;
                            // The index must be at least 1 and within the list, so this path never
                            // reads entry 0, which belongs to MEMBERTYPE. An out-of-range number
                            // leaves the value empty.
                            if (this.MemberTypes.Count > memberTypeIndex && memberTypeIndex >= 1)
                            {
                                MemberType mt = this.MemberTypes[memberTypeIndex];
                                if (mt != null)
                                {
                                    rosterValue = mt.Value;
                                }
                            }
                        }
                    }
                    break;
                case "PRIMARYEMAIL":
                case "EMAILADDRESS":
                    if (this.Emails.Count > 0)
                    {
                        // Takes the first entry flagged primary, in list order. If no entry is
                        // primary the value stays empty.
                        Email pe = this.Emails.Where(c => c.IsPrimary).Take(1).SingleOrDefault();
                        if (pe != null)
                        {
                            rosterValue = pe.EmailAddress;
                        }
                    }
                    break;
                case "SECONDARYEMAIL":
                case "EMAILADDRESS2":
                    if (this.Emails.Count > 0)
                    {
                        // Takes the first entry that is not flagged primary, so SECONDARYEMAIL is
                        // empty when every email is primary.
                        Email se = this.Emails.Where(c => (c.IsPrimary == false)).Take(1).SingleOrDefault();
                        if (se != null)
                        {
                            rosterValue = se.EmailAddress;
                        }
                    }
                    break;
                default:
                    break;
            }

            // For a bracketed token ending in EMAIL, with any case in the suffix, this finds the
            // first email whose EmailType exactly equals the type and replaces any value found by
            // the switch. For the two import types checked below, a matching address maps the type
            // first: with addressType "Home" and an address whose Location is "Home" and
            // LocationType is "H", the lookup uses EmailType "H".
            if (fieldName.StartsWith("[") && fieldName.ToUpper().EndsWith("EMAIL") 
                && !string.IsNullOrEmpty(addressType))
            {
                string emailAddressType = addressType;
                if (ImportType == "CSG" || ImportType == "ENCORE")
                {
                    foreach (Address addr in Addresses)
                    {
                        if (addr.Location == addressType)
                        {
                            emailAddressType = addr.LocationType;
                            break;
                        }
                    }
                }
                if (this.Emails.Count > 0)
                {
                    foreach (Email em in this.Emails)
                    {
                        if (em.EmailType == emailAddressType)
                        {
                            rosterValue = em.EmailAddress;
                            break;
                        }
                    }
                }
            }

            // The address lookup runs only when nothing has been found yet. It accepts A1_ to A5_
            // tokens, or bracketed tokens when an addressType is supplied.
            if (string.IsNullOrEmpty(rosterValue))
            {
                if (fieldName.StartsWith("A1_") || fieldName.StartsWith("A2_") || fieldName.StartsWith("A3_") || fieldName.StartsWith("A4_") || fieldName.StartsWith("A5_")
                    || (fieldName.StartsWith("[") && !string.IsNullOrEmpty(addressType)))
                {
                    int addrIndex = -1;
                    // Picks the first address whose LocationType or Location equals addressType,
                    // ignoring case. When an addressType is given, the digit in an A1_ style token
                    // is ignored.
                    if (!string.IsNullOrEmpty(addressType))
                    {
                        int i = 0;
                        foreach (Address a in Addresses)
                        {
                            if (!string.IsNullOrEmpty(a.LocationType) && a.LocationType.Equals(addressType, StringComparison.CurrentCultureIgnoreCase))
                            {
                                addrIndex = i;
                                break;
                            }
                            else if (!string.IsNullOrEmpty(a.Location) && a.Location.Equals(addressType, StringComparison.CurrentCultureIgnoreCase))
                            {
                                addrIndex = i;
                                break;
                            }
                            i++;
                        }

                        if (addrIndex < 0)
                        {
                            i = 0;
                            foreach (Address a in Addresses)
                            {
                                if (!string.IsNullOrEmpty(a.LocationType) && a.LocationType.Equals(addressType, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    addrIndex = i;
                                    break;
                                }
                                else if (!string.IsNullOrEmpty(a.Location) && a.Location.Equals(addressType, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    addrIndex = i;
                                    break;
                                }
                                i++;
                            }
                        }
                    }
                    else
                    {
                        // Only A1_ to A5_ tokens reach this branch, because bracketed tokens
                        // require an addressType. The digit after the A is a 1-based slot, so A3_
                        // selects index 2.
                        addrIndex = Convert.ToInt32(fieldName.Substring(1, 1));
                        if (addrIndex > 0)
                        {  
                            addrIndex--;
                        }
                    }

                    // A failed match (-1) or a slot beyond the list's end leaves the value empty;
                    // with no addresses, no token reads one.
                    if (Addresses.Count >= addrIndex && addrIndex >= 0 && addrIndex < Addresses.Count)
                    {
                        // Get the member address
                        Address memberAddress = Addresses[addrIndex];
                        
                        // Find the address field name then trim the token
                        if (fieldName.StartsWith("A1_") || fieldName.StartsWith("A2_") || fieldName.StartsWith("A3_") || fieldName.StartsWith("A4_") || fieldName.StartsWith("A5_"))
                        {
                            // Removes the three-character prefix, so A2_City becomes City.
                            // Bracketed tokens keep whatever follows the first closing bracket, so
                            // "[Home] Zipcode" becomes " Zipcode", which the next two steps turn
                            // into ZIPCODE. This reassignment also changes the fieldName seen by
                            // the custom-field check below.
                            fieldName = fieldName.Substring(3);
                        }
                        else
                        {
                            fieldName = fieldName.Substring(fieldName.IndexOf(']') + 1);
                        }

                        fieldName = fieldName.Trim();
                        fieldName = fieldName.ToUpper();
                        // Subfield names are matched after upper-casing. An unknown subfield
                        // leaves the value empty even though an address was found.
                        switch (fieldName)
                        {
                            case "LOCATIONTYPE":
                                rosterValue = memberAddress.LocationType;
                                break;
                            case "LOCATION":
                                rosterValue = memberAddress.Location;
                                break;
                            case "STREETADDRESS":
                                rosterValue = memberAddress.StreetAddress;
                                break;
                            case "ADDRESS2":
                                rosterValue = memberAddress.Address2;
                                break;
                            case "ADDRESS3":
                                rosterValue = memberAddress.Address3;
                                break;
                            case "ADDRESS4":
                                rosterValue = memberAddress.Address4;
                                break;
                            case "ADDRESS5":
                                rosterValue = memberAddress.Address5;
                                break;
                            case "CITY":
                                rosterValue = memberAddress.City;
                                break;
                            case "STATE":
                                rosterValue = memberAddress.State;
                                break;
                            case "ZIPCODE":
                                rosterValue = memberAddress.ZipCode;
                                break;
                            case "COUNTRY":
                                rosterValue = memberAddress.Country;
                                break;
                            case "TELEPHONE":
                                rosterValue = memberAddress.Telephone;
                                break;
                            case "ALTPHONE":
                                rosterValue = memberAddress.AltPhone;
                                break;
                            case "FAX":
                                rosterValue = memberAddress.Fax;
                                break;
                            case "EXT":
                                rosterValue = memberAddress.Ext;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // The prefix check ignores case. This step runs even when an earlier step found a
            // value, and it can replace that value.
            if (fieldName.StartsWith("CUSTOMFIELD", StringComparison.CurrentCultureIgnoreCase))
            {
                // Keeps only the text after the prefix; for example, CustomField12 gives "12".
                string tempFieldName = fieldName.ToUpper().Replace("CUSTOMFIELD", "");

                //CSG has custom fields coming in a column where the header is the ID and value is in the row, get Name value
                if (this.ImportType == "CSG")
                {
                    // The suffix must be a key in CustomFields, and the mapped value is the Name
                    // of the Field whose Value is returned; the first Field with that name wins. A
                    // missing key leaves the earlier value untouched. Any exception, such as one
                    // from a null mapped name, blanks the value.
                    if (CustomFields.ContainsKey(tempFieldName.ToUpper()))
                    {
                        try
                        {
                            string cfName = this.CustomFields[tempFieldName.ToUpper()];
                            Field cf = this.CustomRosterFields.Where(c => (c.Name == (cfName.ToString()))).Take(1).SingleOrDefault();
                            if (cf != null)
                            {
                                rosterValue = cf.Value;
                            }
                        }
                        catch (Exception)
                        {
                            rosterValue = "";
                        }
                    }
                }
                else
                {
                    // The suffix must parse as an integer, and this conversion sits outside the
                    // try. A bare CUSTOMFIELD token or a non-numeric suffix therefore throws
                    // FormatException to the caller. Leading zeros are lost before matching:
                    // CUSTOMFIELD07 looks for a Field named "7".
                    int cfIndex = Convert.ToInt32(tempFieldName);
                    try
                    {
                        Field cf = this.CustomRosterFields.Where(c => (c.Name == (cfIndex.ToString()))).Take(1).SingleOrDefault();
                        if (cf != null)
                        {
                            rosterValue = cf.Value;
                        }
                    }
                    catch (Exception)
                    {
                        rosterValue = "";
                    }
                }
            }

            // Check for AMT transformation option
            if (!string.IsNullOrEmpty(transformOption))
            {
                // The text after AMT_ is treated as a prefix, and the first member type whose
                // Value starts with it replaces the value. For example, AMT_ABC matches
                // "ABC1234567 Gold"; since that is longer than ten characters, the first ten are
                // dropped, leaving " Gold", which the final Trim turns into "Gold". The
                // ten-character cut does not depend on the prefix length, and values of ten
                // characters or fewer are returned whole.
                if (transformOption.StartsWith("AMT_"))
                {
                    string amtValue = transformOption.Replace("AMT_", "");
                    if (this.MemberTypes.Count > 0)
                    {
                        foreach (MemberType mt in this.MemberTypes)
                        {
                            if (!string.IsNullOrEmpty(mt.Value) && mt.Value.StartsWith(amtValue))
                            {
                                // Need to remove the "AMT_xxxxxxx " string from teh beginning of the value
                                if (mt.Value.Length > 10)
                                {
                                    rosterValue = mt.Value.Substring(10);
                                    break;
                                }
                                else
                                {
                                    rosterValue = mt.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(transformOption))
            {
                if (this.TransformedFieldValues == null)
                {
                    // Recreates the table when it is null, for example on an instance whose lists
                    // came from deserialization rather than a constructor.
                    this.TransformedFieldValues = new Hashtable();
                }
                if (transformOption == "ADR_CSZ" || transformOption == "ADR2_CSZ")
                {
                    string addrPrefix = "ADR_";
                    if (transformOption== "ADR2_CSZ")
                    {
                        addrPrefix = "ADR2_";
                    }
                    // Splits a combined city line on commas. For "Springfield, IL 62701", ADR_CITY
                    // becomes "Springfield", ADR_STATE becomes "IL" and ADR_POSTALCODE becomes
                    // "62701". Any pieces after the second are ignored, and the city is not
                    // trimmed. The returned value itself is unchanged.
                    string[] citySt = (rosterValue ?? "").Split(',');
                    if (citySt.Length >= 1)
                    {
                        this.TransformedFieldValues[addrPrefix + "CITY"] = citySt[0];
                        if (citySt.Length > 1)
                        {
                            // Splits on single spaces, so "IL  62701" with two spaces produces an
                            // empty middle piece, and the postal code is stored as empty. A second
                            // part with no space is stored whole as the state.
                            string[] stZip = citySt[1].Trim().Split(' ');
                            if (stZip.Length > 1)
                            {
                                this.TransformedFieldValues[addrPrefix + "STATE"] = stZip[0].Trim();
                                this.TransformedFieldValues[addrPrefix + "POSTALCODE"] = stZip[1].Trim();
                            }
                            else if (!string.IsNullOrEmpty(citySt[1].Trim()))
                            {
                                this.TransformedFieldValues[addrPrefix + "STATE"] = citySt[1].Trim();
                            }
                        }
                    }
                }
            }
            
            // Trims only at the end, so every path above returns trimmed text.
            if (!string.IsNullOrEmpty(rosterValue))
            {
                // strip out leading and trailing spaces since some interfaces have funny spacing
                rosterValue = rosterValue.Trim();
            }

            return rosterValue;
        }

        /// <summary>
        /// Uses the same slot rules as the address step of GetMemberProperty, with three
        /// differences: only A1_ to A5_ tokens are accepted, addressType is matched against
        /// LocationType alone, and the result is the Address itself. It returns null for other
        /// tokens, for no match, or for an empty list.
        /// </summary>
        public Address GetMemberAddress(string addressType, string fieldName)
        {

            if (fieldName.StartsWith("A1_") || fieldName.StartsWith("A2_") || fieldName.StartsWith("A3_") || fieldName.StartsWith("A4_") || fieldName.StartsWith("A5_"))
            {
                int addrIndex = -1;
                if (!string.IsNullOrEmpty(addressType))
                {
                    int i = 0;
                    foreach (Address a in Addresses)
                    {
                        if (!string.IsNullOrEmpty(a.LocationType) && a.LocationType.Equals(addressType, StringComparison.CurrentCultureIgnoreCase))
                        {
                            addrIndex = i;
                            break;
                        }
                        i++;
                    }
                }
                else
                {
                    addrIndex = Convert.ToInt32(fieldName.Substring(1, 1));
                    if (addrIndex > 0)
                    {
                        addrIndex--;
                    }
                }

                if (Addresses.Count >= addrIndex && addrIndex >= 0 && addrIndex < Addresses.Count)
                {
                    // Get the member address
                    Address memberAddress = Addresses[addrIndex];
                    return memberAddress;
                }
            }

            return null;
        }

        #region IDisposable Members
        /// <summary>
        /// Runs the cleanup and suppresses finalization. Calling it twice is harmless, because each
        /// Clear is guarded by a null check.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears and then nulls MemberTypes, Addresses, CustomFields and CustomRosterFields;
        /// Emails, Notes and TransformedFieldValues are kept. After this call, GetMemberProperty
        /// throws NullReferenceException on paths that read the nulled lists. The entries
        /// themselves are not disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.MemberTypes != null)
                {
                    this.MemberTypes.Clear();
                }
                if (this.Addresses != null)
                {
                    this.Addresses.Clear();
                }
                if (this.CustomFields != null)
                {
                    this.CustomFields.Clear();
                }
                if (this.CustomRosterFields != null)
                {
                    this.CustomRosterFields.Clear();
                }

            }
            this.MemberTypes = null;
            this.Addresses = null;
            this.CustomFields = null;
            this.CustomRosterFields = null;
        }
        #endregion
    }

    /// <summary>
    /// Each Order value fixes this member's position in data-contract output; every member is
    /// optional on read.
    /// </summary>
    [DataContract]
    public class Address : IDisposable
    {
        [DataMember(Name = "LocationType", Order = 1, IsRequired = false)]
        public string LocationType;

        [DataMember(Name = "Location", Order = 2, IsRequired = false)]
        public string Location;

        [DataMember(Name = "StreetAddress", Order = 3, IsRequired = false)]
        public string StreetAddress;

        [DataMember(Name = "Address2", Order = 4, IsRequired = false)]
        public string Address2;

        [DataMember(Name = "Address3", Order = 5, IsRequired = false)]
        public string Address3;

        [DataMember(Name = "Address4", Order = 6, IsRequired = false)]
        public string Address4;

        [DataMember(Name = "Address5", Order = 7, IsRequired = false)]
        public string Address5;

        /// <summary>
        /// City is serialized under the data-contract name "Name", not "City", so data read or
        /// written by name must use "Name".
        /// </summary>
        [DataMember(Name = "Name", Order = 8, IsRequired = false)]
        public string City;

        [DataMember(Name = "State", Order = 9, IsRequired = false)]
        public string State;

        [DataMember(Name = "Country", Order = 10, IsRequired = false)]
        public string Country;

        [DataMember(Name = "ZipCode", Order = 11, IsRequired = false)]
        public string ZipCode;

        [DataMember(Name = "Telephone", Order = 12, IsRequired = false)]
        public string Telephone;

        [DataMember(Name = "Ext", Order = 13, IsRequired = false)]
        public string Ext;

        [DataMember(Name = "AltPhone", Order = 14, IsRequired = false)]
        public string AltPhone;

        [DataMember(Name = "Fax", Order = 15, IsRequired = false)]
        public string Fax;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Address()
        {
        }

        /// <summary>
        /// Populates with values from Jonas Member Address record
        /// </summary>
        /// <param name="inAddr"></param>
        public Address(EncoreMemberAddress inAddr)
        {
            // Location, Ext and Fax are left null. As a result, Location-based matches in
            // GetMemberProperty can never select these addresses; only LocationType matches can.
            this.LocationType = inAddr.AddressTypeID;
            this.StreetAddress = inAddr.AddressLine1;
            this.Address2 = inAddr.AddressLine2;
            this.Address3 = inAddr.AddressLine3;
            this.Address4 = inAddr.AddressLine4;
            this.Address5 = inAddr.AddressLine5;
            this.City = inAddr.CityName;
            this.State = inAddr.StateAbbreviation;
            this.Telephone = inAddr.Phone;
            this.AltPhone = inAddr.AlternatePhone;
            this.ZipCode = inAddr.ZipCode;
            this.Country = inAddr.CountryAbbreviation;
        }

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds no child resources, so disposing only suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose of child objects
            }
        }
        #endregion
    }

    /// <summary>
    /// EmailType is compared exactly, with case, in the bracketed email lookup. IsPrimary splits
    /// PRIMARYEMAIL from SECONDARYEMAIL.
    /// </summary>
    [DataContract]
    public class Email : IDisposable
    {
        [DataMember(Name = "EmailAddress", Order = 1, IsRequired = false)]
        public string EmailAddress;

        [DataMember(Name = "EmailType", Order = 2, IsRequired = false)]
        public string EmailType;

        [DataMember(Name = "IsPrimary", Order = 3, IsRequired = false)]
        public bool IsPrimary;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Email()
        {
        }

        public Email(string emailAddr, string emailType, bool isPrimary)
        {
            this.EmailAddress = emailAddr;
            this.EmailType = emailType;
            this.IsPrimary = isPrimary;
        }

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose of child objects
            }
        }
        #endregion
    }

    /// <summary>
    /// GetMemberProperty reads Value by list position and by AMT_ prefix; it does not read the
    /// Primary flag.
    /// </summary>
    [DataContract]
    public class MemberType : IDisposable
    {
        [DataMember(Name = "Value", Order = 1, IsRequired = false)]
        public string Value;

        [DataMember(Name = "Primary", Order = 2, IsRequired = false)]
        public bool Primary;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MemberType()
        {
        }
       
        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose of child objects
            }
        }
        #endregion
    }

    /// <summary>
    /// Name and Value share Order 1, so DataContractSerializer orders them alphabetically, putting
    /// Name before Value.
    /// </summary>
    [DataContract]
    public class Field: IDisposable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Field()
        {
            
        }

        [DataMember(Name = "Name", Order = 1, IsRequired = false)]
        public string Name {get; set;}

        [DataMember(Name = "Value", Order = 1, IsRequired = false)]
        public string Value { get; set; }
        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose of child objects
            }
        }
        #endregion
    }

    /// <summary>
    /// The constructor allocates twelve null slots, matching the twelve-note cap in
    /// GetMemberProperty. Only XmlSerializer attributes apply here, because no member is a
    /// DataMember.
    /// </summary>
    [DataContract]
    public class Notes2
    {
        public Notes2()
        {
            this.Note = new string[12];
        }

        [XmlArray("Notes")]
        [XmlArrayItem("Note")]
        public string[] Note{ get; set; }
    }

    [DataContract]
    public class Company : IDisposable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Company()
        {
        }

        /// <summary>
        /// Initializes uses parameters
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="desc"></param>
        public Company(string id, string code, string name, string desc)
        {
            // Arguments map in order: id goes to CompanyID, code to CompanyIdentifier, then name
            // and description.
            this.CompanyID = id;
            this.CompanyIdentifier = code;
            this.Name = name;
            this.Description = desc;
        }

        public string CompanyID
        {
            get;
            set;
        }
        public string CompanyIdentifier
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        
        public string Description
        {
            get;
            set;
        }
        
        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // dispose of child objects
            }
        }
        #endregion
    }

    [Serializable]
    [DataContract]
    public class JsonRequest
    {
        /// <summary>
        /// The four DataMember fields are required, so DataContractSerializer rejects incoming data
        /// that lacks any of them.
        /// </summary>
        [DataMember(Name = "Version", Order = 1, IsRequired = true)]
        public string Version;

        [DataMember(Name = "CompanyCode", Order = 2, IsRequired = true)]
        public string CompanyCode;

        [DataMember(Name = "Method", Order = 3, IsRequired = true)]
        public string Method;

        [DataMember(Name = "Parameter", Order = 4, IsRequired = true)]
        public string Parameter;
        public JsonRequest()
        {
            // XmlSerializer runs this constructor, so Use keeps this default when the Use
            // attribute is absent. Use is not a DataMember, so it is not part of the data
            // contract.
            this.Use = "Jonas";
        }

        [XmlAttribute(AttributeName = "Use")]
        public string Use { get; set; }
    }

    /// <summary>
    /// Settings object whose GetURL method reads only VendorID, UserID and RSA; BaseURL is not
    /// added to the returned string.
    /// </summary>
    public class RosterFeedSettings
    {
        public RosterFeedSettings()
        {
        }

        public string BaseURL { get; set; }
        public int ClubID { get; set; }
        public string Suffix { get; set; }
        public string CompanyID { get; set; }
        public string VendorID { get; set; }
        public string UserID { get; set; }
        public string MemberIDField { get; set; }
        public bool RemoveLeadingZeroes { get; set; }
        public bool PadZeros { get; set; }
        public int PadZerosLength { get; set; }
        public bool FormatSpouse { get; set; }
        public RSACryptoServiceProvider RSA { get; set; }
        /// <summary>
        /// Returns only a query string, with no host. It signs "time|vendor|user|page" using the
        /// RSA key, which must hold a private key; a null RSA throws NullReferenceException. The
        /// receiver must rebuild the same pipe-joined text from the unencoded page and verify it as
        /// UTF-16 bytes hashed with SHA1. For example, time 1000, vendor V, user U and page home
        /// are signed as "1000|V|U|home".
        /// </summary>
        public string GetURL(string landingPage)
        {
            //get timestamp
            DateTime dt = System.DateTime.Now;
            // Converts to UTC before subtracting the Unix epoch, so the millisecond timestamp does
            // not depend on the server's time zone.
            DateTime universalTime = dt.ToUniversalTime();
            TimeSpan timeSinceEpoch = universalTime.Subtract(new DateTime(1970, 1, 1));
            long time = (long)timeSinceEpoch.TotalMilliseconds;

            //create sign statement
            string signData = time.ToString() + "|" + this.VendorID + "|" + this.UserID + "|" + landingPage;

            //sign claim with the private key
            byte[] signedData = System.Text.Encoding.Unicode.GetBytes(signData);
            // Encoding.Unicode yields UTF-16 little-endian bytes. SignData hashes them with SHA1
            // and produces a PKCS#1 v1.5 signature.
            byte[] encrypted = RSA.SignData(signedData, new SHA1CryptoServiceProvider());
            string encodedValue = System.Convert.ToBase64String(encrypted);

            // Base64 output can contain '+', '/' and '=', which UrlEncode escapes so the signature
            // survives query parsing. The page is escaped too, while vendor and user ID are
            // inserted unescaped.
            string url = string.Format("time={0}&vendor={1}&userid={2}&page={3}&value={4}", time, this.VendorID, this.UserID,
                HttpUtility.UrlEncode(landingPage), HttpUtility.UrlEncode(encodedValue));

            return url;
        }
    }

    /// <summary>
    /// One field name and value pair inside an EntityUpdate. Both members are required in
    /// data-contract form.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityValue 
    {
        [DataMember(Name = "EntityFieldName", Order = 1, IsRequired = true)]
        public string EntityFieldName;

        [DataMember(Name = "EntityFieldValue", Order = 2, IsRequired = true)]
        public string EntityFieldValue;

        public EntityValue()
        { 
        }

        /// <summary>
        /// A name starting with A1 to A5 loses its first three characters, so A2_City becomes City.
        /// Any remaining name containing EMAIL, in any case, becomes "EmailAddress", so A1_Email
        /// also ends as EmailAddress. A null field throws NullReferenceException.
        /// </summary>
        public EntityValue(string field, string value, string actualFieldName)
        {
            EntityFieldName = field;
            EntityFieldValue = value;
            if (field.StartsWith("A1") || field.StartsWith("A2") || field.StartsWith("A3") || field.StartsWith("A4") || field.StartsWith("A5"))
            {
                EntityFieldName = field.Substring(3);
            }

            if (!string.IsNullOrEmpty(EntityFieldName) && EntityFieldName.ToUpper().Contains("EMAIL"))
            {
                EntityFieldName = "EmailAddress";
            }
        }

        /// <summary>
        /// Same name rules as the three-argument constructor, but the stored value is descValue.
        /// </summary>
        public EntityValue(string field, string value, string actualFieldName, string descValue)
        {
            EntityFieldName = field;
            EntityFieldValue = descValue;
            if (field.StartsWith("A1") || field.StartsWith("A2") || field.StartsWith("A3") || field.StartsWith("A4") || field.StartsWith("A5"))
            {
                EntityFieldName = field.Substring(3);
            }

            if (!string.IsNullOrEmpty(EntityFieldName) && EntityFieldName.ToUpper().Contains("EMAIL"))
            {
                EntityFieldName = "EmailAddress";
            }
        }
    }

    [Serializable]
    [DataContract]
    public class EntityUpdate
    {
        [DataMember(Name = "EntityType", Order = 1, IsRequired = true)]
        public string EntityType;

        [DataMember(Name = "EntityId", Order = 2, IsRequired = true)]
        public string EntityId;

        [DataMember(Name = "EntityValues", Order = 3, IsRequired = true)]
        public List<EntityValue> EntityValues;

        /// <summary>
        /// Starts with an empty EntityValues list so callers can add to it directly.
        /// DataContractSerializer skips this constructor, but the list is a required member, so
        /// incoming data must include it.
        /// </summary>
        public EntityUpdate()
        {
            this.EntityValues = new List<EntityValue>();
        }
    }
}
