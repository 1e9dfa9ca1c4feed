using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PelteDex
{
    public class MembersDeltas
    {
        public MemberDelta MemberDelta;

        public MembersDeltas()
        {
            // Built with an empty MemberDelta so callers can set fields without a null check.
            MemberDelta = new MemberDelta();
        }
    }

    /// <summary>
    /// The information we need to request members details from PFS.
    /// </summary>
    public class MemberDelta
    {
        /// <summary>
        /// Both fields are public fields, not properties, so the XML serialiser writes them as
        /// elements.
        /// </summary>
        public string MemberNumber;
        public string CompanyCode;
    }

    /// <summary>
    /// Contains set of members that have had their demographic informaiton changed
    /// </summary>
    public class MemberUpdateList
    {
        public MemberUpdateList()
        {
            UpdateList = new List<MemberStub>();
        }

        /// <summary>
        /// Each list entry serialises as a repeated Member element with no wrapping list element.
        /// </summary>
        [XmlElement("Member")]
        public List<MemberStub> UpdateList;
    }


    /// <summary>
    /// Contians the member number and last edit date for a member who's information has been updated
    /// </summary>
    [XmlRoot("Member")]
    public class MemberStub
    {
        public String MemberNumber;
        public DateTime LastEditDate;
    }
}
