/*
 * Holds the reply of a roster sync call as a WCF data contract. It carries the club id, success
 * and status values, the last transmit and receive times, member updates, forced member strings
 * and a flag asking for a full upload. The serializer reads and writes each value through the
 * DataMember properties. Their setters store a value and raise PropertyChanged only when it
 * differs from the stored one. Members the contract does not declare are kept in ExtensionData, so
 * they are written back when the object is serialized again.
 */
namespace PelteDex.MFFennotraRosterSyncService {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="RosterSyncResponse", Namespace="http://www.tempuri.org/MFJonasRosterSyncService")]
    [global::System.SerializableAttribute()]
    public class RosterSyncResponse : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Left out of [Serializable] formatter output. It only carries data contract members
        /// unknown to this type, which the data contract serializer keeps here and writes back.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Each backing field is OptionalField, so formatter deserialization of a payload that
        /// lacks it does not fail. A missing value keeps its default: 0, false, DateTime.MinValue
        /// or null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClubIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> ForcedMembersField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastReceiveTimeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastTransmitTimeField;
        
        /// <summary>
        /// This stays null, not empty, when the reply omits the member, so callers must check for
        /// null before iterating it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<MFIntegrationEntity.Roster.MemberUpdate> MemberUpdatesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RequestFullUploadField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusMessageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        /// <summary>
        /// Hidden from property grids. The data contract serializer fills this during
        /// deserialization and reads it again when serializing.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ClubId {
            get {
                return this.ClubIdField;
            }
            set {
                // Value-type setters compare with Equals, so assigning the current value, such as
                // ClubId 5 over 5, stores nothing and raises no event.
                if ((this.ClubIdField.Equals(value) != true)) {
                    this.ClubIdField = value;
                    this.RaisePropertyChanged("ClubId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> ForcedMembers {
            get {
                return this.ForcedMembersField;
            }
            set {
                // Lists are compared by reference. Adding or removing items on the existing list
                // raises no event; only assigning a different list instance does.
                if ((object.ReferenceEquals(this.ForcedMembersField, value) != true)) {
                    this.ForcedMembersField = value;
                    this.RaisePropertyChanged("ForcedMembers");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastReceiveTime {
            get {
                return this.LastReceiveTimeField;
            }
            set {
                // DateTime.Equals compares ticks only. A value that differs just in Kind, such as
                // Utc instead of Local with the same ticks, counts as unchanged and is not stored,
                // so the old Kind is kept.
                if ((this.LastReceiveTimeField.Equals(value) != true)) {
                    this.LastReceiveTimeField = value;
                    this.RaisePropertyChanged("LastReceiveTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastTransmitTime {
            get {
                return this.LastTransmitTimeField;
            }
            set {
                if ((this.LastTransmitTimeField.Equals(value) != true)) {
                    this.LastTransmitTimeField = value;
                    this.RaisePropertyChanged("LastTransmitTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<MFIntegrationEntity.Roster.MemberUpdate> MemberUpdates {
            get {
                return this.MemberUpdatesField;
            }
            set {
                if ((object.ReferenceEquals(this.MemberUpdatesField, value) != true)) {
                    this.MemberUpdatesField = value;
                    this.RaisePropertyChanged("MemberUpdates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequestFullUpload {
            get {
                return this.RequestFullUploadField;
            }
            set {
                // Setting true when the field is already true raises nothing. Listeners only hear
                // the transitions from false to true and from true to false.
                if ((this.RequestFullUploadField.Equals(value) != true)) {
                    this.RequestFullUploadField = value;
                    this.RaisePropertyChanged("RequestFullUpload");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusCode {
            get {
                return this.StatusCodeField;
            }
            set {
                // Strings compare by reference here. A different instance holding the same text,
                // such as a newly deserialized "OK" replacing an earlier "OK", still replaces the
                // field and raises the event.
                if ((object.ReferenceEquals(this.StatusCodeField, value) != true)) {
                    this.StatusCodeField = value;
                    this.RaisePropertyChanged("StatusCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusMessage {
            get {
                return this.StatusMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusMessageField, value) != true)) {
                    this.StatusMessageField = value;
                    this.RaisePropertyChanged("StatusMessage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                if ((this.SuccessField.Equals(value) != true)) {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The handler is copied into a local before the null check. If another thread removes
            // the last handler between the check and the call, this still cannot throw a
            // NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
