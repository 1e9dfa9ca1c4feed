/*
 * Unit tests for the entity classes, covering several areas: billing export lines for
 * registrations and bookings; breakout headcounts read from XML columns; booking entities built
 * from DataRows; roster member property lookup and conversion; the signed roster feed URL; and
 * settings saved and loaded through XML files. Each test builds its input in memory or in a fresh
 * temporary folder, so none of them needs the web services.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using MFIntegrationEntity.Event;
using MFIntegrationEntity.Fennotra;
using MFIntegrationEntity.Roster;
using Newtonsoft.Json.Linq;
using PelteDex;
using Xunit;

namespace MFIntegration.Tests
{
    public class BillingExportTests
    {
        [Fact]
        public void RegistrationsExportJcmLines()
        {
            var reg = new UserRegistration { MemberNumber = "1234", AdditionalHeadCount = 2, LastName = "Smith" };
            // With no billing code set, the export keeps the [BILLINGCODE] placeholder. The format
            // name matches whether written "jcm" or "JCM", while CSV gives an empty string.
            Assert.Equal("1234,[BILLINGCODE],2,Smith", reg.Export("jcm"));
            reg.BillingCode = "EV1";
            reg.RegistrantType = "G";
            // A registration with its own billing code uses it even for registrant type G. The
            // linked registration below has no code, so it falls back to the guest placeholder.
            Assert.Equal("1234,EV1,2,Smith", reg.Export("JCM"));
            Assert.Equal("", reg.Export("CSV"));

            var linked = new LinkedRegistration { MemberNumber = "1234", RegistrantType = "G" };
            Assert.Equal("1234,[GUEST-BILLINGCODE],1,0", linked.Export("jcm"));
            Assert.Equal("", linked.Export("CSV"));
        }

        [Fact]
        public void BookingReservationExportsMemberAndGuests()
        {
            var res = new MFBookingReservation { MemberNumber = "100", Guests = new List<MFBookingReservationHolderInfo>() };
            res.Guests.Add(new MFBookingReservationHolderInfo { GuestType = "M", MemberNumber = "200" });
            res.Guests.Add(new MFBookingReservationHolderInfo { GuestType = "G" });
            // Splitting with RemoveEmptyEntries drops any trailing line break, so the check holds
            // whether or not Export ends with one.
            var lines = res.Export("jcm").Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // There is one line per person: the holder 100, then the member guest under its own
            // number 200, then the non-member guest billed to the holder's number with the guest
            // placeholder.
            Assert.Equal(new[] { "100,[BILLINGCODE],1,0", "200,[BILLINGCODE],1,0", "100,[GUEST-BILLINGCODE],1,0" }, lines);
            res.Guests.Clear();
            // The holder is still set after the guests are cleared, so the empty result comes from
            // the CSV format alone.
            Assert.Equal("", res.Export("CSV"));
        }

        [Fact]
        public void BreakoutHeadcountsReadFromEventAndRegistration()
        {
            var table = new DataTable();
            table.Columns.Add("CLUBCAL_REG_CONFIG_XML");
            // Heading 1 has a billing code and MINCOUNT "01", which must read as 1. Heading 2 sets
            // both EXCL_TOTAL and NON_MEMBER.
            table.Rows.Add("<CONFIG><REG_HEADCOUNT BRKOUT_FLAG=\"1\"><HC_HEADINGS>" +
                "<HC HEADING=\"Adults\" ABBREV=\"AD\" NO=\"1\" MINCOUNT=\"01\" BILLING_CODE=\"ADU\" />" +
                "<HC HEADING=\"Kids\" NO=\"2\" EXCL_TOTAL=\"1\" NON_MEMBER=\"1\" />" +
                "</HC_HEADINGS></REG_HEADCOUNT></CONFIG>");
            var evt = new CalendarEvent();
            evt.ReadBreakoutHeadCount(table.Rows[0]);
            Assert.True(evt.BreakoutHeadcount);
            Assert.Equal(2, evt.BreakoutHeadcounts.Count);
            Assert.Equal("ADU", evt.BreakoutHeadcounts[0].BillingCode);
            Assert.Equal(1, evt.BreakoutHeadcounts[0].MinCount);
            Assert.True(evt.BreakoutHeadcounts[1].ExcludeTotal && evt.BreakoutHeadcounts[1].NonMember);

            // BRKOUT_FLAG with no HC_HEADINGS still turns breakout on, and the heading list must
            // be empty rather than null, since Assert.Empty throws on null.
            table.Rows.Add("<CONFIG><REG_HEADCOUNT BRKOUT_FLAG=\"1\" /></CONFIG>");
            var noHeadings = new CalendarEvent();
            noHeadings.ReadBreakoutHeadCount(table.Rows[1]);
            Assert.True(noHeadings.BreakoutHeadcount);
            Assert.Empty(noHeadings.BreakoutHeadcounts);

            // The registration gets the event's headings, and the headcounts in the XML below are
            // matched to them by NO.
            var reg = new UserRegistration { RegistrationID = 5, BreakoutHeadcounts = evt.BreakoutHeadcounts };
            // NO=2 sets the second heading to 3, and NO=9 has no heading. Heading 1 is absent from
            // the XML, so it stays 0.
            reg.ReadBreakoutHeadCount("<REG><USER_REG_HEADCOUNT><HC NO=\"2\" HEADCOUNT=\"3\" /><HC NO=\"9\" HEADCOUNT=\"4\" /></USER_REG_HEADCOUNT></REG>");
            Assert.Equal(0, reg.BreakoutHeadcounts[0].HeadCount);
            Assert.Equal(3, reg.BreakoutHeadcounts[1].HeadCount);
        }

        [Fact]
        public void BookingEntitiesReadFromDataRows()
        {
            var table = new DataTable();
            // Columns added by name alone hold strings, so every number and date here must be
            // parsed by the constructors. Cells left unset stay DBNull.
            foreach (var c in new[] { "ReservationId", "ReservationGroupId", "ResourceId", "User_FirstName", "User_LastName", "User_Title", "User_Suffix",
                "ResourceName", "ReservationTypeID", "ReservationTypeName", "SessionTypeName", "SessionTypeID", "SubResourceName", "BookingDate",
                "StartDateTime", "EndDateTime", "CheckedInDateTime", "CheckedOutDateTime", "NoShowDateTime", "CancelledDateTime",
                "BillingApprovedDateTime", "User_ClubMemNum", "Name", "Category", "SessionTypesLabel", "SecondaryResourcesLabel", "CheckInMode",
                "FirstName", "LastName", "ReservationHolderId", "MemNum", "BilledDateTime" })
            {
                table.Columns.Add(c);
            }
            var row = table.NewRow();
            row["ReservationId"] = "R1"; row["ReservationGroupId"] = "07"; row["ResourceId"] = "3"; row["ReservationTypeID"] = "4";
            // Start and end are 90 minutes apart, which DurationInMin must give, and the group id
            // "07" must parse to 7.
            row["StartDateTime"] = "2026-05-01 10:00"; row["EndDateTime"] = "2026-05-01 11:30"; row["User_ClubMemNum"] = "100";
            // An empty MemNum makes the holder a guest (G), and a non-empty BilledDateTime marks
            // it billed. Both are flipped below to check the other case.
            row["Name"] = "Court"; row["CheckInMode"] = "2"; row["MemNum"] = ""; row["BilledDateTime"] = "2026-05-02";

            var res = new MFBookingReservation(row);
            Assert.Equal(90, res.DurationInMin);
            Assert.Equal(7, res.ReservationGroupId);
            Assert.Equal("100", res.MemberNumber);

            var type = new MFBookingReservationType(row);
            Assert.Equal(4, type.ID);
            Assert.Equal(2, type.CheckInMode);
            Assert.Equal("Court", type.Name);

            var guest = new MFBookingReservationHolderInfo(row);
            Assert.Equal("G", guest.GuestType);
            Assert.True(guest.Billed);
            row["MemNum"] = "200"; row["BilledDateTime"] = "";
            guest = new MFBookingReservationHolderInfo(row);
            Assert.Equal("M", guest.GuestType);
            Assert.False(guest.Billed);
        }
    }

    public class RosterEntityTests
    {
        /// <summary>
        /// The member has two addresses and two emails whose types match the lookups below. The
        /// first email is primary, and the member type value is a numeric code followed by a name.
        /// </summary>
        private static Member SampleMember()
        {
            var m = new Member { MemberNumber = "100", FirstName = "Ann", LastName = "Lee" };
            m.Addresses.Add(new Address { LocationType = "HOME", Location = "Home", City = "Springfield, IL 62704" });
            m.Addresses.Add(new Address { LocationType = "WORK", Location = "Office", City = " Shelbyville " });
            m.Emails.Add(new Email("ann@home.test", "HOME", true));
            m.Emails.Add(new Email("ann@work.test", "WORK", false));
            m.CustomRosterFields.Add(new Field { Name = "5", Value = "Left" });
            m.MemberTypes.Add(new MemberType { Value = "123456789 Gold", Primary = true });
            return m;
        }

        [Fact]
        public void GetMemberPropertyResolvesFields()
        {
            var m = SampleMember();
            // Property names match without regard to case, and PARENTMEMBERNUMBER gives the
            // member's own number here.
            Assert.Equal("Lee", m.GetMemberProperty("lastname", ""));
            Assert.Equal("100", m.GetMemberProperty("PARENTMEMBERNUMBER", ""));
            // The A<n>_ prefix picks the nth address by position, counting from 1. The city comes
            // back with the spaces around it trimmed.
            Assert.Equal("Shelbyville", m.GetMemberProperty("A2_City", ""));
            // A bracketed type picks the email whose type is passed as the third argument, so this
            // returns the work address rather than the primary one.
            Assert.Equal("ann@work.test", m.GetMemberProperty("[Work] Email", "", "WORK"));
            Assert.Equal("Left", m.GetMemberProperty("CUSTOMFIELD5", ""));
            // With format AMT_123456, the member type "123456789 Gold" yields only the name part,
            // Gold.
            Assert.Equal("Gold", m.GetMemberProperty("MEMBERTYPE", "AMT_123456"));
            Assert.Equal("ann@home.test", m.GetMemberProperty("PRIMARYEMAIL", ""));

            // ADR_CSZ returns the city field whole and also splits it into city, state and postal
            // code, stored in TransformedFieldValues under keys that begin with the format's ADR
            // prefix.
            Assert.Equal("Springfield, IL 62704", m.GetMemberProperty("A1_CITY", "ADR_CSZ"));
            Assert.Equal("Springfield", m.TransformedFieldValues["ADR_CITY"]);
            Assert.Equal("IL", m.TransformedFieldValues["ADR_STATE"]);
            Assert.Equal("62704", m.TransformedFieldValues["ADR_POSTALCODE"]);

            // Address lookup by type ignores case. With an empty type, the A1_ prefix picks the
            // first address, and a field with no A<n>_ prefix finds none.
            Assert.Same(m.Addresses[1], m.GetMemberAddress("work", "A1_CITY"));
            Assert.Same(m.Addresses[0], m.GetMemberAddress("", "A1_CITY"));
            Assert.Null(m.GetMemberAddress("", "CITY"));

            // an address with no location type, and one with no city
            m.Addresses.Add(new Address { Location = "Cabin" });
            // An unknown type finds no address. The same type inside a bracketed property gives an
            // empty string, not null.
            Assert.Null(m.GetMemberAddress("boat", "A1_CITY"));
            Assert.Equal("", m.GetMemberProperty("[Boat] City", "", "BOAT"));
            // The third address has no city, so the split format returns null and writes an empty
            // ADR2_CITY, keyed by the format's ADR2 prefix.
            Assert.Null(m.GetMemberProperty("A3_CITY", "ADR2_CSZ"));
            Assert.Equal("", m.TransformedFieldValues["ADR2_CITY"]);
        }

        [Fact]
        public void EncoreMemberConvertsToMembers()
        {
            // Both the main Email field and the listed email become emails. The listed,
            // non-primary one comes first, and the main one is added after it as primary.
            var encore = new EncoreMember { MemberCode = "E1", FirstName = "Bo", LastName = "Ng", Email = "bo@main.test" };
            encore.Addresses.Address.Add(new EncoreMemberAddress { AddressTypeID = "2", AddressLine1 = "1 Main", CityName = "Town", ZipCode = "12345" });
            encore.Emails.Email.Add(new EncoreMemberEmailAddress { AddressTypeID = "3", Email = "bo@alt.test", FlagPrimary = "0" });
            encore.ExtraInfoFields = new EncoreMemberExtraInfoFields();
            // Type 2 takes its bool value "1" and type 1 takes its text value. Both are stored in
            // CustomFields under their ExtraInfoID.
            encore.ExtraInfoFields.ExtraInfoField.Add(new EncoreMemberExtraInfoField { ExtraInfoID = "7", Type = "2", BoolValue = "1", TextValue = "x" });
            encore.ExtraInfoFields.ExtraInfoField.Add(new EncoreMemberExtraInfoField { ExtraInfoID = "8", Type = "1", TextValue = "note" });

            var member = new Members(encore).MembershipData.Member;
            Assert.Equal("E1", member.MemberNumber);
            Assert.Equal("2", member.Addresses[0].LocationType);
            Assert.Equal("1 Main", member.Addresses[0].StreetAddress);
            Assert.Equal(2, member.Emails.Count);
            Assert.False(member.Emails[0].IsPrimary);
            Assert.True(member.Emails[1].IsPrimary);
            Assert.Equal("bo@main.test", member.Emails[1].EmailAddress);
            Assert.Equal("1", member.CustomFields["7"]);
            Assert.Equal("note", member.CustomFields["8"]);
        }

        [Fact]
        public void MemberJsonReadsCamelCaseKeys()
        {
            // JObject.Parse accepts unquoted keys and single-quoted strings. Some values, such as
            // middleName and zipCode, sit under a nested value key and must be unwrapped.
            var json = JObject.Parse(@"{ memberId: 'M1', memberNumber: '100', firstName: 'Ann', lastName: 'Lee',
                middleName: { value: 'Q' }, addresses: [ { addressType: 'HOME', location: 'US', addressLines: '1 Elm St', zipCode: { value: '12345' } } ],
                email: [ { email: { value: 'a@b.test' }, type: { value: 'HOME' } } ] }");
            var full = new MemberJson(json);
            Assert.Equal("Lee", full.LastName);
            Assert.Equal("Q", full.MiddleName);
            Assert.Equal("12345", full.GetMemberProperty("A1_ZIPCODE", ""));
            Assert.Equal("a@b.test", full.Emails[0].EmailAddress);
            Assert.Equal("1 Elm St", full.GetMemberProperty("A1_STREETADDRESS", ""));
            full.CustomRosterFields.Add(new Field { Name = "5", Value = "Left" });
            Assert.Equal("Left", full.GetMemberProperty("CUSTOMFIELD5", ""));
            // The JSON address has no city, so the split format gives null and leaves ADR_CITY
            // empty.
            Assert.Null(full.GetMemberProperty("A1_CITY", "ADR_CSZ"));
            Assert.Equal("", full.TransformedFieldValues["ADR_CITY"]);

            // Passing true builds a basic member: names and id are read, but no primary email is
            // found, so PRIMARYEMAIL gives an empty string.
            var basic = new MemberJson(json, true);
            Assert.Equal("Lee", basic.LastName);
            Assert.Equal("M1", basic.MemberId);
            Assert.Equal("", basic.GetMemberProperty("PRIMARYEMAIL", ""));

            // JSON without an addresses key gives an empty list, not null.
            Assert.Empty(new MemberJson(JObject.Parse("{ memberId: 'M2', lastName: 'Ng' }")).Addresses);
        }

        /// <summary>
        /// GetURL runs in a domain of its own: under Mono, HttpUtility puts the web configuration in
        /// place of the program's, which would drop the WCF client endpoints of the other tests.
        /// </summary>
        public class SignedUrl : MarshalByRefObject
        {
            public string[] Get()
            {
                // A fresh 1024-bit key signs the URL. Its public half is returned with the URL so
                // the test can verify the signature back in its own domain.
                var rsa = new RSACryptoServiceProvider(1024);
                var settings = new RosterFeedSettings { VendorID = "V1", UserID = "U1", RSA = rsa };
                return new[] { settings.GetURL("home/page"), rsa.ToXmlString(false) };
            }
        }

        [Fact]
        public void RosterFeedUrlCarriesVerifiableSignature()
        {
            // Passing the current SetupInformation gives the new domain the same base folder, so
            // it can load this assembly. The domain is unloaded as soon as the two strings are
            // returned.
            var domain = AppDomain.CreateDomain("SignedUrl", null, AppDomain.CurrentDomain.SetupInformation);
            var result = ((SignedUrl)domain.CreateInstanceAndUnwrap(typeof(SignedUrl).Assembly.FullName, typeof(SignedUrl).FullName)).Get();
            AppDomain.Unload(domain);

            // Values are unescaped because the Base64 signature may contain +, / and =, which are
            // escaped in a URL.
            var query = result[0].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
            Assert.Equal("home/page", query["page"]);
            // The signed text is the time, vendor, user and page joined by |, encoded as UTF-16
            // and checked with SHA-1.
            var signed = Encoding.Unicode.GetBytes(query["time"] + "|V1|U1|home/page");
            var verifier = new RSACryptoServiceProvider();
            verifier.FromXmlString(result[1]);
            Assert.True(verifier.VerifyData(signed, new SHA1CryptoServiceProvider(), Convert.FromBase64String(query["value"])));
        }
    }

    public class SettingsFileTests
    {
        [Fact]
        public void SettingsSaveLoadAndDefaults()
        {
            // A fresh folder under the temp path, so the first Load sees no file.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "settings.xml");

            // Loading a missing file returns the defaults, which include a tee time interval of 4.
            Assert.Equal(4, ListenerSettings.Load(file).TeeTimesSyncInterval);
            var listener = new ListenerSettings { MF_ID = 12, TeeTimesSyncInterval = 2 };
            listener.Locations.Add(new Location { LocationType = "EventReg", SalesArea = "01" });
            ListenerSettings.Save(listener, file);
            var loaded = ListenerSettings.Load(file);
            Assert.Equal(12, loaded.MF_ID);
            Assert.Equal(2, loaded.TeeTimesSyncInterval);
            Assert.Equal("01", loaded.Locations[0].SalesArea);

            var eventFile = Path.Combine(dir, "events.xml");
            // A missing file still gives non-null sections, so Bookings can be set below without
            // creating it first.
            Assert.NotNull(EventSyncSettings.Load(eventFile).TeeTimes);
            var events = new EventSyncSettings { ClubID = "9" };
            events.Bookings.DefaultGuestBillingCode = "GST";
            EventSyncSettings.Save(events, eventFile);
            var loadedEvents = EventSyncSettings.Load(eventFile);
            Assert.Equal("9", loadedEvents.ClubID);
            Assert.Equal("GST", loadedEvents.Bookings.DefaultGuestBillingCode);
        }
    }
}
