namespace PelteDex.MFFennotraRosterSyncService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RosterSyncUploadResponse", Namespace="http://www.tempuri.org/MFFennotraRosterSyncService")]
    [System.SerializableAttribute()]
    public class RosterSyncUploadResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClubIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<MFIntegrationEntity.Roster.MemberUpdateStatus> MemberUpdatesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClubID {
            get {
                return this.ClubIDField;
            }
            set {
                if ((this.ClubIDField.Equals(value) != true)) {
                    this.ClubIDField = value;
                    this.RaisePropertyChanged("ClubID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                if ((this.EndTimeField.Equals(value) != true)) {
                    this.EndTimeField = value;
                    this.RaisePropertyChanged("EndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<MFIntegrationEntity.Roster.MemberUpdateStatus> MemberUpdates {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseText {
            get {
                return this.ResponseTextField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseTextField, value) != true)) {
                    this.ResponseTextField = value;
                    this.RaisePropertyChanged("ResponseText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                if ((this.StartTimeField.Equals(value) != true)) {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace PelteDex.MFFennotraRosterSyncService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RosterSyncServiceClient : System.ServiceModel.ClientBase<PelteDex.MFFennotraRosterSyncService.IRosterSyncService>, PelteDex.MFFennotraRosterSyncService.IRosterSyncService {
        
        public RosterSyncServiceClient() {
        }
        
        public RosterSyncServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RosterSyncServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RosterSyncServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RosterSyncServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PelteDex.MFFennotraRosterSyncService.RosterSyncResponse ValidateConnection(string clubIdentifier, string systemType) {
            return base.Channel.ValidateConnection(clubIdentifier, systemType);
        }
        
        public System.Threading.Tasks.Task<RosterSyncResponse> ValidateConnectionAsync(string clubIdentifier, string systemType) {
            return base.Channel.ValidateConnectionAsync(clubIdentifier, systemType);
        }
        
        public PelteDex.MFFennotraRosterSyncService.RosterSyncResponse GetChanges(string clubIdentifier, System.DateTime startTime, System.DateTime endTime, string systemType) {
            return base.Channel.GetChanges(clubIdentifier, startTime, endTime, systemType);
        }
        
        public System.Threading.Tasks.Task<PelteDex.MFFennotraRosterSyncService.RosterSyncResponse> GetChangesAsync(string clubIdentifier, System.DateTime startTime, System.DateTime endTime, string systemType) {
            return base.Channel.GetChangesAsync(clubIdentifier, startTime, endTime, systemType);
        }
        
        public PelteDex.MFFennotraRosterSyncService.RosterSyncUploadResponse UploadChanges(string clubIdentifier, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.Members> members) {
            return base.Channel.UploadChanges(clubIdentifier, systemType, members);
        }
        
        public System.Threading.Tasks.Task<PelteDex.MFFennotraRosterSyncService.RosterSyncUploadResponse> UploadChangesAsync(string clubIdentifier, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.Members> members) {
            return base.Channel.UploadChangesAsync(clubIdentifier, systemType, members);
        }
        
        public PelteDex.MFFennotraRosterSyncService.RosterSyncResponse UploadConfiguration(string clubIdentifier, MFIntegrationEntity.Roster.MetaData.Configurations data, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.MetaData.AddressType> addressTypes) {
            return base.Channel.UploadConfiguration(clubIdentifier, data, systemType, addressTypes);
        }
        
        public System.Threading.Tasks.Task<PelteDex.MFFennotraRosterSyncService.RosterSyncResponse> UploadConfigurationAsync(string clubIdentifier, MFIntegrationEntity.Roster.MetaData.Configurations data, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.MetaData.AddressType> addressTypes) {
            return base.Channel.UploadConfigurationAsync(clubIdentifier, data, systemType, addressTypes);
        }
        
        public PelteDex.MFFennotraRosterSyncService.RosterSyncUploadResponse UploadMemberImage(string clubIdentifier, string systemType, string memberNumber, MFIntegrationEntity.Roster.PhotoImageResponse res) {
            return base.Channel.UploadMemberImage(clubIdentifier, systemType, memberNumber, res);
        }
        
        public System.Threading.Tasks.Task<PelteDex.MFFennotraRosterSyncService.RosterSyncUploadResponse> UploadMemberImageAsync(string clubIdentifier, string systemType, string memberNumber, MFIntegrationEntity.Roster.PhotoImageResponse res) {
            return base.Channel.UploadMemberImageAsync(clubIdentifier, systemType, memberNumber, res);
        }
    }
}
