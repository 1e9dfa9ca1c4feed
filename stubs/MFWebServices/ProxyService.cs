// Part of the replacement web services (see Program.cs): the accounting system's proxy service,
// over a member store and the product configuration. The contract holds only the operations that
// the project calls, under the client's contract name and Actions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using MFIntegrationEntity.Fennotra;
using MFIntegrationEntity.Roster;
using MFUtility.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelteDex;

namespace MFWebServices
{
    [ServiceContract]
    public interface IService
    {
        [OperationContract]
        string InvokeAssemblyHandler(string inputXml, string key);

        [OperationContract]
        byte[] GetPhoto(string imageName, string company, string type, string enddate, string membernumber, string key);

        [OperationContract]
        string GetLastRosterUpdate(string dateTime, string company, string key);
    }

    /// <summary>
    /// The company's members, kept in Proxy.xml in the data folder. The product configuration
    /// is Configurations.xml (apart from the members, whose Field type has the same XML name as
    /// the configuration's); member photos are files in the Photos folder.
    /// </summary>
    public class ProxyData
    {
        public string CompanyCode;
        public string Version;
        public List<StoredMember> Members = new List<StoredMember>();
    }

    /// <summary>
    /// A member with the time of its last edit. A member with no time is taken as edited when
    /// the service starts.
    /// </summary>
    public class StoredMember
    {
        public DateTime LastEdit;
        public Members Members;

        public Member Member { get { return Members.MembershipData.Member; } }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class ProxyService : IService
    {
        private readonly string _folder;
        private readonly ProxyData _data;

        public ProxyService(string dataFolder)
        {
            _folder = dataFolder;
            _data = DataFile.Load<ProxyData>(Path.Combine(_folder, "Proxy.xml"));
            foreach (var member in _data.Members.Where(m => m.LastEdit == DateTime.MinValue))
            {
                member.LastEdit = DateTime.Now;
            }
            Save();
        }

        /// <summary>
        /// Answers by the request's root element.
        /// </summary>
        public string InvokeAssemblyHandler(string inputXml, string key)
        {
            var request = XDocument.Parse(inputXml).Root;
            switch (request.Name.LocalName)
            {
                case "SynchRequest":
                    if ((string)request.Element("SynchType") == "ConfigSettings")
                    {
                        return File.ReadAllText(Path.Combine(_folder, "Configurations.xml"));
                    }
                    var list = new MemberList { AllCompanyMembers = new AllCompanyMembers { CompanyCode = _data.CompanyCode, Version = _data.Version } };
                    list.AllCompanyMembers.AllMembers.AddRange(CompanyMembers((string)request.Element("CompanyCode")).Select(m => m.Member.MemberNumber));
                    return XmlHelper.Serialize(list);
                case "MembersDeltas":
                    var delta = request.Element("MemberDelta");
                    var stored = CompanyMembers((string)delta.Element("CompanyCode")).FirstOrDefault(m => m.Member.MemberNumber == (string)delta.Element("MemberNumber"));
                    return stored == null ? "<Error>Unknown member</Error>" : XmlHelper.Serialize(stored.Members);
                case "JsonRequest":
                    return MembersFirstSyncByDate(XmlHelper.Deserialize<JsonRequest>(inputXml));
                case "MemberUpdates":
                    using (var reader = new StringReader(inputXml))
                    {
                        return ApplyUpdates((List<MemberUpdate>)new XmlSerializer(typeof(List<MemberUpdate>), new XmlRootAttribute("MemberUpdates")).Deserialize(reader));
                    }
                default:
                    return "<Error>Unknown request " + request.Name.LocalName + "</Error>";
            }
        }

        public string GetLastRosterUpdate(string dateTime, string company, string key)
        {
            var since = DateTime.Parse(dateTime, CultureInfo.InvariantCulture);
            var list = new MemberUpdateList();
            list.UpdateList.AddRange(CompanyMembers(company).Where(m => m.LastEdit >= since)
                .Select(m => new MemberStub { MemberNumber = m.Member.MemberNumber, LastEditDate = m.LastEdit }));
            return XmlHelper.Serialize(list);
        }

        public byte[] GetPhoto(string imageName, string company, string type, string enddate, string membernumber, string key)
        {
            var path = Path.Combine(_folder, "Photos", Path.GetFileName(imageName));
            return company == _data.CompanyCode && File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        private IEnumerable<StoredMember> CompanyMembers(string companyCode)
        {
            return companyCode == _data.CompanyCode ? _data.Members : Enumerable.Empty<StoredMember>();
        }

        /// <summary>
        /// The members edited since the request's SinceDate, as the JSON of the Encore roster
        /// export.
        /// </summary>
        private string MembersFirstSyncByDate(JsonRequest request)
        {
            var parameter = JObject.Parse(request.Parameter);
            var since = DateTime.Parse((string)parameter["SinceDate"]);
            var export = new EncoreRosterSyncObject();
            foreach (var stored in CompanyMembers((string)parameter["Company"]).Where(m => m.LastEdit >= since))
            {
                var m = stored.Member;
                var encore = new EncoreMember
                {
                    MemberCode = m.MemberNumber, Title = m.Title, FirstName = m.FirstName, MiddleName = m.MiddleName, LastName = m.LastName,
                    Suffix = m.Suffix, FamiliarName = m.FamiliarName, JoinDate = m.DateJoined, Mobile = m.CellPhone, ParentMemberCode = m.ParentMemberNumber
                };
                encore.Addresses.Address.AddRange(m.Addresses.Select(a => new EncoreMemberAddress
                {
                    AddressTypeID = a.LocationType, AddressLine1 = a.StreetAddress, AddressLine2 = a.Address2, CityName = a.City,
                    StateAbbreviation = a.State, ZipCode = a.ZipCode, Phone = a.Telephone, CountryAbbreviation = a.Country
                }));
                encore.Emails.Email.AddRange(m.Emails.Select(e => new EncoreMemberEmailAddress { AddressTypeID = e.EmailType, Email = e.EmailAddress, FlagPrimary = e.IsPrimary ? "1" : "0" }));
                export.rosterexport.members.member.Add(encore);
            }
            var result = new JsonResult { Version = request.Version, CompanyCode = request.CompanyCode, Result = JsonConvert.SerializeObject(export) };
            return XmlHelper.Serialize(result);
        }

        /// <summary>
        /// Sets each EntityValue on the member, or on its address (A) or e-mail (P) of the type
        /// named by EntityId, and stamps the member's edit time.
        /// </summary>
        private string ApplyUpdates(List<MemberUpdate> updates)
        {
            var applied = 0;
            foreach (var update in updates)
            {
                var stored = CompanyMembers(update.CompanyCode).FirstOrDefault(m => m.Member.MemberNumber == update.MemberNumber);
                if (stored == null)
                {
                    continue;
                }
                foreach (var entity in update.EntityUpdates)
                {
                    object target = stored.Member;
                    if (entity.EntityType == EntityType.A.ToString() || entity.EntityType == EntityType.Address.ToString())
                    {
                        target = stored.Member.Addresses.FirstOrDefault(a => a.LocationType == entity.EntityId);
                        if (target == null)
                        {
                            stored.Member.Addresses.Add((Address)(target = new Address { LocationType = entity.EntityId }));
                        }
                    }
                    else if (entity.EntityType == EntityType.P.ToString() || entity.EntityType == EntityType.Email.ToString())
                    {
                        target = stored.Member.Emails.FirstOrDefault(e => e.EmailType == entity.EntityId);
                        if (target == null)
                        {
                            stored.Member.Emails.Add((Email)(target = new Email { EmailType = entity.EntityId }));
                        }
                    }
                    foreach (var value in entity.EntityValues)
                    {
                        var field = target.GetType().GetField(value.EntityFieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (field != null && field.FieldType == typeof(string))
                        {
                            field.SetValue(target, value.EntityFieldValue);
                        }
                    }
                }
                stored.LastEdit = DateTime.Now;
                applied++;
            }
            Save();
            return "<MemberUpdatesResponse><Applied>" + applied + "</Applied></MemberUpdatesResponse>";
        }

        private void Save()
        {
            DataFile.Save(_data, Path.Combine(_folder, "Proxy.xml"));
        }
    }
}
