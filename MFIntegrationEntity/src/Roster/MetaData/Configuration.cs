/*
 * Describes roster setup data: a configuration holding lists of statuses, custom fields and member
 * types, wrapped in Configurations, plus a standalone address-type record.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MFIntegrationEntity.Roster.MetaData
{
    [Serializable]
    public class Configurations
    {        
        public Configuration Configuration { get; set; }
    }

    [Serializable]
    public class Configuration
    {
        /// <summary>
        /// All three lists start empty, so callers can add entries without null checks.
        /// </summary>
        public Configuration()
        {
            Statuses = new List<Status>();
            CustomFields = new List<Field>();
            Types = new List<MemberType>();
        }

        public List<Status> Statuses { get; set; }

        public List<Field> CustomFields { get; set; }

        public List<MemberType> Types { get; set; }
    }

    [Serializable]
    public class Status
    {        
        public string StatusId { get; set; }

        public string Description { get; set; }

    }

    /// <summary>
    /// Configuration does not reference this class; it is a separate record of an ID, a name and a
    /// description.
    /// </summary>
    [Serializable]
    public class AddressType
    {
        public AddressType()
        {
        }

        /// <summary>
        /// The arguments come in the order type ID, name, description.
        /// </summary>
        public AddressType(string typeID, string name, string desc)
        {
            this.AddressTypeID = typeID;
            this.Name = name;
            this.Description = desc;
        
        }
        public string AddressTypeID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
    /// <summary>
    /// Custom field entry holding only an ID and a name, both strings.
    /// </summary>
    [Serializable]
    public class Field
    {        
        public string FieldID { get; set; }

        public string Name { get; set; }

    }

    [Serializable]
    public class MemberType
    {
        public string MemberTypeId { get; set; }

        public string Description { get; set; }

    } 
}
