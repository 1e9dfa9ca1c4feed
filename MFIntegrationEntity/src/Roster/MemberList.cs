/*
 * Shapes a company's list of member numbers for XML serialization, with the version and company
 * code alongside.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace MFIntegrationEntity.Roster
{
    [Serializable]
    public class MemberList
    {
        public AllCompanyMembers AllCompanyMembers { get; set; }
    }
    [Serializable]
    public class AllCompanyMembers
    {
        public AllCompanyMembers()
        {
            AllMembers = new List<string>();
        }


        public string Version { get; set; }

        public string CompanyCode { get; set; }

        /// <summary>
        /// XmlArrayItem makes XmlSerializer write each string as a MemberNumber element inside the
        /// list element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("MemberNumber")]
        public List<string> AllMembers { get; set; }

    }
    public class MemberNumber
    {
        [System.Xml.Serialization.XmlElement("MemberNumber")]
        public string Text { get; set; }
    }
}
