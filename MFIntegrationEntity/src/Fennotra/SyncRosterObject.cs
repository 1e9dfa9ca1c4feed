/*
 * Models a roster export as a tree of plain string-valued objects: a root wraps one export, which
 * holds lookup tables and a member list. Each collection sits inside its own wrapper class with a
 * single list member, so a serialized form nests a wrapper name around the repeated items.
 * Constructors create each wrapper and list down the tree, so a fresh graph can be filled without
 * null checks; a member's ExtraInfoFields is the exception. No naming attributes are used, so
 * property names, including the lower-case ones, are the serialized names, and renaming one
 * changes the expected shape. GetFieldValue is the only behavior.
 */
using System.Collections.Generic;

namespace MFIntegrationEntity.Fennotra
{
    /// <summary>
    /// Root object; its constructor creates the export, so rosterexport is never null on a new
    /// instance.
    /// </summary>
    [System.Serializable]
    public class EncoreRosterSyncObject
    {
        public EncoreRosterSyncObject() { rosterexport = new EncoreRosterExport(); }

        /// <summary>
        /// The lower-case property name is used as the serialized name, as are clubfields and
        /// members below.
        /// </summary>
        public EncoreRosterExport rosterexport { get; set; }
    }
    [System.Serializable]
    public class EncoreRosterExport
    {
        /// <summary>
        /// Creates both halves up front, so callers can add lookup entries and members straight
        /// away.
        /// </summary>
        public EncoreRosterExport() { clubfields = new EncoreClubFields(); members = new EncoreMembers(); }

        /// <summary>
        /// Lookup tables for the export. Members carry their IDs as plain strings, and nothing here
        /// resolves them against these tables.
        /// </summary>
        public EncoreClubFields clubfields { get; set; }

        public EncoreMembers members { get; set; }
    }
    [System.Serializable]
    public class EncoreClubFields
    {
        /// <summary>
        /// Creates all eight lookup containers, so a table left unfilled has an empty list rather
        /// than null.
        /// </summary>
        public EncoreClubFields()
        {
            AddressTypes = new EncoreAddressTypeContainer();
            BillingCycles = new EncoreBillingCycles();
            ClubStatuses = new EncoreClubStatuses();
            Companies = new EncoreCompanies();
            ExtraInfoFields = new EncoreExtraInfoFields();
            MembershipTypes = new EncoreMembershipTypes();
            Occupations = new EncoreOccupations();
            Titles = new EncoreTitles();
        }

        /// <summary>
        /// Although the type is EncoreAddressTypeContainer, the serialized name comes from this
        /// property, AddressTypes, not from the class name.
        /// </summary>
        public EncoreAddressTypeContainer AddressTypes { get; set; }

        public EncoreBillingCycles BillingCycles { get; set; }

        public EncoreClubStatuses ClubStatuses { get; set; }

        public EncoreCompanies Companies { get; set; }

        public EncoreExtraInfoFields ExtraInfoFields { get; set; }

        public EncoreMembershipTypes MembershipTypes { get; set; }

        public EncoreOccupations Occupations { get; set; }

        public EncoreTitles Titles { get; set; }
    }
    [System.Serializable]
    public class EncoreAddressTypeContainer
    {
        /// <summary>
        /// The list starts empty and is the wrapper's only member.
        /// </summary>
        public EncoreAddressTypeContainer() { AddressType = new List<EncoreAddressType>(); }

        public List<EncoreAddressType> AddressType { get; set; }

    }
    /// <summary>
    /// Address type entry; Type is a free string, and no set of allowed values is defined here.
    /// </summary>
    [System.Serializable]
    public class EncoreAddressType
    {
        public EncoreAddressType() { }

        /// <summary>
        /// Flags and IDs in these lookup classes are strings passed through unparsed, and nothing
        /// here checks their values.
        /// </summary>
        public string Active { get; set; }

        public string CompanyID { get; set; }

        public string ID { get; set; }

        public string Description { get; set; }

        public string Type { get; set; }

    }
    [System.Serializable]
    public class EncoreBillingCycles
    {
        public EncoreBillingCycles() { BillingCycle = new List<EncoreBillingCycle>(); }

        /// <summary>
        /// The wrapper always creates this list, so it is empty rather than null until filled.
        /// </summary>
        public List<EncoreBillingCycle> BillingCycle { get; set; }

    }
    /// <summary>
    /// IsDefault and CutOff stay as text as received; no code here picks a default cycle or reads
    /// the cutoff.
    /// </summary>
    [System.Serializable]
    public class EncoreBillingCycle
    {
        public EncoreBillingCycle() { }

        public string Active { get; set; }

        public string CompanyID { get; set; }

        public string CutOff { get; set; }

        public string Description { get; set; }

        public string ID { get; set; }

        public string IsDefault { get; set; }
    }
    [System.Serializable]
    public class EncoreClubStatuses
    {
        public EncoreClubStatuses() { ClubStatus = new List<EncoreClubStatus>(); }

        /// <summary>
        /// Club status entries, created empty together with the wrapper.
        /// </summary>
        public List<EncoreClubStatus> ClubStatus { get; set; }

    }
    [System.Serializable]
    public class EncoreClubStatus
    {
        /// <summary>
        /// Each option on a club status, such as ApplyFeeBillings or RestrictAllLookups, is a
        /// separate string property, and none has a default set.
        /// </summary>
        public EncoreClubStatus() { }

        public string Active { get; set; }

        public string AppliesTo { get; set; }

        public string ApplyFeeBillings { get; set; }

        public string ApplyInterestCharges { get; set; }

        public string ApplyMinimumBillings { get; set; }

        public string ClubUsage { get; set; }

        public string CompanyID { get; set; }

        public string DateResignedOption { get; set; }

        public string Description { get; set; }

        public string HasSigningPrivileges { get; set; }

        public string ID { get; set; }

        public string IncludeInClientTypeCount { get; set; }

        public string RestrictAllLookups { get; set; }

        public string Statement { get; set; }
    }
    [System.Serializable]
    public class EncoreCompanies
    {
        /// <summary>
        /// Company is a public field rather than a property. The constructor assigns a fresh empty
        /// list, so a new instance starts empty either way.
        /// </summary>
        public List<EncoreCompany> Company = new List<EncoreCompany>();

        public EncoreCompanies()
        {
            Company = new List<EncoreCompany>();
        }
    }
    /// <summary>
    /// Company record; address, phone and contact details are separate string properties, all null
    /// on a new instance.
    /// </summary>
    [System.Serializable]
    public class EncoreCompany
    {
        public EncoreCompany() { }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string Address4 { get; set; }

        public string Address5 { get; set; }

        public string BusinessNumber { get; set; }

        public string ChartOfAccountsCodeID { get; set; }

        public string CityID { get; set; }

        public string Color { get; set; }

        public string CompanyCode { get; set; }

        public string CompanyName { get; set; }

        public string CountryID { get; set; }

        public string Email { get; set; }

        public string EnableDataWarehouseSync { get; set; }

        public string Fax { get; set; }

        public string ID { get; set; }

        public string IsActive { get; set; }

        public string IsStandaloneCopyCompleted { get; set; }

        public string Phone1 { get; set; }

        public string Phone2 { get; set; }

        public string PushNotificationPassword { get; set; }

        public string PushNotificationURL { get; set; }

        public string StateID { get; set; }

        public string TestCompany { get; set; }

        public string WebSite { get; set; }

        public string YearEnd { get; set; }

        public string Zip { get; set; }
    }
    [System.Serializable]
    public class EncoreExtraInfoFields
    {
        public EncoreExtraInfoFields() { ExtraInfoField = new List<EncoreExtraInfoField>(); }

        /// <summary>
        /// Custom field definitions, created empty together with the wrapper.
        /// </summary>
        public List<EncoreExtraInfoField> ExtraInfoField { get; set; }
    }
    [System.Serializable]
    public class EncoreExtraInfoField
    {
        /// <summary>
        /// Creates the option holder, so ExtraInfoDetails is never null on a new field definition.
        /// </summary>
        public EncoreExtraInfoField() { ExtraInfoDetails = new EncoreExtraInfoDetails(); }

        public string Active { get; set; }

        public string ApplyID { get; set; }

        public string ApplyTo { get; set; }

        public string CompanyID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Holds the options for this field as description and ID pairs.
        /// </summary>
        public EncoreExtraInfoDetails ExtraInfoDetails { get; set; }

        public string ID { get; set; }

        public string IncludeInColSelector { get; set; }

        /// <summary>
        /// Length, Mandatory and Sequence are text, so any number or flag in them must be parsed by
        /// the caller.
        /// </summary>
        public string Length { get; set; }

        public string Mandatory { get; set; }

        public string Sequence { get; set; }

        public string Type { get; set; }
    }
    [System.Serializable]
    public class EncoreExtraInfoDetails
    {
        public EncoreExtraInfoDetails() { ExtraInfoDetail = new List<EncoreDescIDObject>(); }

        public List<EncoreDescIDObject> ExtraInfoDetail { get; set; }

    }
    /// <summary>
    /// A general description and ID pair, used here for extra-info options.
    /// </summary>
    [System.Serializable]
    public  class EncoreDescIDObject
    {
        public EncoreDescIDObject() { }

        public string Description { get; set; }

        public string ID { get; set; }
    }


    [System.Serializable]
    public class EncoreMembershipTypes
    {
        public EncoreMembershipTypes() { MembershipType = new List<EncoreMembershipType>(); }

        public List<EncoreMembershipType> MembershipType { get; set; }

    }
    /// <summary>
    /// Membership type entry. It shares most option names with EncoreClubStatus, adds
    /// POSPriceToUse, RestrictAccessMessage and TypeOfAccount, and has no DateResignedOption.
    /// </summary>
    [System.Serializable]
    public class EncoreMembershipType
    {
        public EncoreMembershipType() { }

        public string Active { get; set; }

        public string AppliesTo { get; set; }

        public string ApplyFeeBillings { get; set; }

        public string ApplyInterestCharges { get; set; }

        public string ApplyMinimumBillings { get; set; }

        public string ClubUsage { get; set; }

        public string CompanyID { get; set; }

        public string Description { get; set; }

        public string HasSigningPrivileges { get; set; }

        public string ID { get; set; }

        public string IncludeInClientTypeCount { get; set; }

        public string POSPriceToUse { get; set; }

        public string RestrictAccessMessage { get; set; }

        public string RestrictAllLookups { get; set; }

        public string Statement { get; set; }

        public string TypeOfAccount { get; set; }
    }

    [System.Serializable]
    public  class EncoreMembers
    {
        /// <summary>
        /// The constructor always creates the member list, so an export with no members serializes
        /// an empty list rather than null.
        /// </summary>
        public EncoreMembers() { member = new List<EncoreMember>(); }

        public List<EncoreMember> member { get; set; }
    }
    [System.Serializable]
    public  class EncoreMember
    {
        /// <summary>
        /// Creates Addresses and Emails as empty lists, but not ExtraInfoFields, which stays null
        /// until assigned. Check it before reading a member's custom values.
        /// </summary>
        public EncoreMember() { Addresses = new EncoreMemberAddresses(); Emails = new EncoreMemberEmailAddresses(); }

        /// <summary>
        /// The flat Address1 to Address5 fields sit beside the Addresses list, and nothing in this
        /// class keeps the two in step.
        /// </summary>
        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string Address3 { get; set; }

        public string Address4 { get; set; }

        public string Address5 { get; set; }

        public EncoreMemberAddresses Addresses { get; set; }

        public string AlternateCardNumber { get; set; }

        public string BillToID { get; set; }

        public string BillingCycleID { get; set; }

        public string BookingNote { get; set; }

        public string BusinessTitleID { get; set; }

        public string CardNumber { get; set; }

        public string CheckInNote { get; set; }

        public string City { get; set; }

        public string ClientType { get; set; }

        public string ClubStatusID { get; set; }

        public string CompanyCode { get; set; }

        public string CompanyID { get; set; }

        public string Contact { get; set; }

        public string ConvertedFromToID { get; set; }

        public string Country { get; set; }

        public string CourtBookingNote { get; set; }

        public string CourtCheckInNote { get; set; }

        public string CourtDisplayBookingNoteOnBooking { get; set; }

        public string CourtDisplayCheckInNoteOnCheckIn { get; set; }

        public string CourtDisplayHealthNoteOnBooking { get; set; }

        public string CourtDisplayHealthNoteOnCheckIn { get; set; }

        public string CourtDisplayInternalNoteOnBooking { get; set; }

        public string CourtDisplayInternalNoteOnCheckIn { get; set; }

        public string CourtHealthNote { get; set; }

        public string CourtInternalNote { get; set; }

        public string DefaultPaymentItemID { get; set; }

        public string DisplayBookingNoteOnBooking { get; set; }

        public string DisplayCheckInNoteOnCheckIn { get; set; }

        public string DisplayHealthNoteOnBooking { get; set; }

        public string DisplayHealthNoteOnCheckIn { get; set; }

        public string DisplayInternalNoteOnBooking { get; set; }

        public string DisplayInternalNoteOnCheckIn { get; set; }

        /// <summary>
        /// A single Email string sits beside the Emails list, and nothing links the two.
        /// </summary>
        public string Email { get; set; }

        public EncoreMemberEmailAddresses Emails{ get; set; }

        public string EmployerID { get; set; }

        public string Ext { get; set; }

        public EncoreMemberExtraInfoFields ExtraInfoFields { get; set; }

        public string FamiliarName { get; set; }

        public string FamilyMailingTitleAndName { get; set; }

        public string Fax { get; set; }

        public string FirstName { get; set; }

        public string FormalMailingTitleAndName { get; set; }

        public string FromWeb { get; set; }

        public string Gender { get; set; }

        public string HealthNote { get; set; }

        public string HomePhone { get; set; }

        /// <summary>
        /// ID, MemberCode and ParentMemberCode are all plain strings; ParentMemberCode is a code
        /// value, not an object reference.
        /// </summary>
        public string ID { get; set; }

        public string InPersonTitleAndName { get; set; }

        public string IncludeBillingBackup { get; set; }

        public string InternalNote { get; set; }

        public string IsActive { get; set; }

        public string IsChanged { get; set; }

        /// <summary>
        /// Dates such as JoinDate and LastSavedDate are strings, so their format is whatever the
        /// source supplied.
        /// </summary>
        public string JoinDate { get; set; }

        public string LastName { get; set; }

        public string LastSavedDate { get; set; }

        public string MaritalStatus { get; set; }

        public string MemberCode { get; set; }

        public string MemberStatus { get; set; }

        public string MembershipTypeID { get; set; }

        public string MiddleName { get; set; }

        public string Mobile { get; set; }

        public string OcupationID { get; set; }

        public string Pager { get; set; }

        public string ParentMemberCode { get; set; }

        public string PreferredLanguageForStatementMessages { get; set; }

        public string PreferredProviderGender { get; set; }

        public string PreferredProviderID { get; set; }

        public string RegularMailingTitleAndName { get; set; }

        public string SocialMailingTitleAndName { get; set; }

        public string State { get; set; }

        public string Suffix { get; set; }

        public string Title { get; set; }

        public string TitleID { get; set; }

        public string WorkPhone { get; set; }

        public string Zip { get; set; }
    }
    [System.Serializable]
    public class EncoreMemberAddresses
    {
        public EncoreMemberAddresses() { Address = new List<EncoreMemberAddress>(); }

        public List<EncoreMemberAddress> Address { get; set; }

    }
    [System.Serializable]
    public class EncoreMemberEmailAddresses
    {
        public EncoreMemberEmailAddresses() { Email = new List<EncoreMemberEmailAddress>(); }

        public List<EncoreMemberEmailAddress> Email { get; set; }

    }
    [System.Serializable]
    public  class EncoreMemberAddress
    {
        public EncoreMemberAddress() { }

        public string Active { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string AddressLine4 { get; set; }

        public string AddressLine5 { get; set; }

        public string AddressTypeID { get; set; }

        public string AlternatePhone { get; set; }

        public string Cell { get; set; }

        /// <summary>
        /// Address fields hold both IDs and display names (CityID and CityName, StateID and
        /// StateName, CountryID and CountryName), and no code here keeps each pair consistent.
        /// </summary>
        public string CityID { get; set; }

        public string CityName { get; set; }

        public string CompanyID { get; set; }

        public string CountryAbbreviation { get; set; }

        public string CountryID { get; set; }

        public string CountryName { get; set; }

        public string Fax { get; set; }

        /// <summary>
        /// FlagPrimary and IsPrimaryCell are string flags, and nothing here limits how many
        /// addresses carry them.
        /// </summary>
        public string FlagPrimary { get; set; }

        public string ID { get; set; }

        public string IsPrimaryCell { get; set; }

        public string MemberID { get; set; }

        public string OptOutOfCorrespondence { get; set; }

        public string Phone { get; set; }

        public string StateAbbreviation { get; set; }

        public string StateID { get; set; }

        public string StateName { get; set; }

        public string SyncWithDependents { get; set; }

        public string ZipCode { get; set; }
    }
    [System.Serializable]
    public class EncoreMemberEmailAddress
    {
        public EncoreMemberEmailAddress() { }

        public string AddressTypeID { get; set; }

        public string Email { get; set; }

        public string FlagPrimary { get; set; }

    }
    [System.Serializable]
    public class EncoreMemberExtraInfoFields
    {
        public EncoreMemberExtraInfoFields() { ExtraInfoField = new List<EncoreMemberExtraInfoField>(); }

        public List<EncoreMemberExtraInfoField> ExtraInfoField { get; set; }
    }
    [System.Serializable]
    public  class EncoreMemberExtraInfoField
    {
        public EncoreMemberExtraInfoField() { }

        /// <summary>
        /// Each value lands in one string slot chosen by Type, and GetFieldValue picks which slot
        /// to read.
        /// </summary>
        public string ApplyID { get; set; }

        public string BoolValue { get; set; }

        public string DateValue { get; set; }

        public string Description { get; set; }

        public string ExtraInfoID { get; set; }

        public string ID { get; set; }

        public string TextValue { get; set; }

        public string TimeValue { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Maps Type to a slot: "2" returns BoolValue, "4" returns DateValue, and anything else,
        /// including null or an unknown code, returns TextValue. Example: Type "4" with DateValue
        /// "X" returns "X". Type "3" returns TextValue even if only TimeValue was filled, since
        /// this method never returns TimeValue.
        /// </summary>
        public string GetFieldValue()
        {
            return Type == "2" ? BoolValue : Type == "4" ? DateValue : TextValue;
        }
    }
    /// <summary>
    /// The occupation and title lookups below share the same Active, CompanyID, ID and Description
    /// shape.
    /// </summary>
    [System.Serializable]
    public class EncoreOccupations
    {
        public EncoreOccupations() { Occupation = new List<EncoreOccupation>(); }

        public List<EncoreOccupation> Occupation { get; set; }

    }
    [System.Serializable]
    public  class EncoreOccupation
    {
        public EncoreOccupation() { }

        public string Active { get; set; }

        public string CompanyID { get; set; }

        public string ID { get; set; }

        public string Description { get; set; }
    }
    [System.Serializable]
    public class EncoreTitles
    {
        public EncoreTitles() { Title = new List<EncoreTitle>(); }

        public List<EncoreTitle> Title { get; set; }

    }
    /// <summary>
    /// Title entry with the same four string properties as EncoreOccupation.
    /// </summary>
    [System.Serializable]
    public  class EncoreTitle
    {
        public EncoreTitle() { }

        public string Active { get; set; }

        public string CompanyID { get; set; }

        public string ID { get; set; }

        public string Description { get; set; }
    }
}
