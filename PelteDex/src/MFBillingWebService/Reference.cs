namespace PelteDex.MFBillingWebService {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BillingCodeResponse", Namespace="http://www.tempuri.org/MFJonasEventSyncService")]
    [global::System.SerializableAttribute()]
    public class BillingCodeResponse : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private GenericListItem[] BillingCodesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClubIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusMsgField;
        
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
        public GenericListItem[] BillingCodes {
            get {
                return this.BillingCodesField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingCodesField, value) != true)) {
                    this.BillingCodesField = value;
                    this.RaisePropertyChanged("BillingCodes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ClubId {
            get {
                return this.ClubIdField;
            }
            set {
                if ((this.ClubIdField.Equals(value) != true)) {
                    this.ClubIdField = value;
                    this.RaisePropertyChanged("ClubId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusMsg {
            get {
                return this.StatusMsgField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusMsgField, value) != true)) {
                    this.StatusMsgField = value;
                    this.RaisePropertyChanged("StatusMsg");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GenericListItem", Namespace="http://schemas.datacontract.org/2004/07/MFEntity.Entity")]
    [System.SerializableAttribute()]
    public class GenericListItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemDescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemKeyField;
        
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
        public string ItemCode {
            get {
                return this.ItemCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemCodeField, value) != true)) {
                    this.ItemCodeField = value;
                    this.RaisePropertyChanged("ItemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemDesc {
            get {
                return this.ItemDescField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemDescField, value) != true)) {
                    this.ItemDescField = value;
                    this.RaisePropertyChanged("ItemDesc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemKey {
            get {
                return this.ItemKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemKeyField, value) != true)) {
                    this.ItemKeyField = value;
                    this.RaisePropertyChanged("ItemKey");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventRegistrationItemUpdateResponse", Namespace="http://www.tempuri.org/MFJonasEventSyncService")]
    [System.SerializableAttribute()]
    public class EventRegistrationItemUpdateResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClubIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RegistrationIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UpdateSuccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpdateTypeField;
        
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
        public int ClubId {
            get {
                return this.ClubIdField;
            }
            set {
                if ((this.ClubIdField.Equals(value) != true)) {
                    this.ClubIdField = value;
                    this.RaisePropertyChanged("ClubId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RegistrationID {
            get {
                return this.RegistrationIDField;
            }
            set {
                if ((this.RegistrationIDField.Equals(value) != true)) {
                    this.RegistrationIDField = value;
                    this.RaisePropertyChanged("RegistrationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusMsg {
            get {
                return this.StatusMsgField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusMsgField, value) != true)) {
                    this.StatusMsgField = value;
                    this.RaisePropertyChanged("StatusMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UpdateSuccess {
            get {
                return this.UpdateSuccessField;
            }
            set {
                if ((this.UpdateSuccessField.Equals(value) != true)) {
                    this.UpdateSuccessField = value;
                    this.RaisePropertyChanged("UpdateSuccess");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdateType {
            get {
                return this.UpdateTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.UpdateTypeField, value) != true)) {
                    this.UpdateTypeField = value;
                    this.RaisePropertyChanged("UpdateType");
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
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class JonasEventIntegrationServiceClient : System.ServiceModel.ClientBase<IFennotraEventIntegrationService>, IFennotraEventIntegrationService {
        
        public JonasEventIntegrationServiceClient() {
        }
        
        public JonasEventIntegrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public JonasEventIntegrationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public JonasEventIntegrationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public JonasEventIntegrationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public EventInfoResponse GetEvents(int clubID, System.DateTime eventDateBegin, System.DateTime eventDateEnd, string machineName) {
            return base.Channel.GetEvents(clubID, eventDateBegin, eventDateEnd, machineName);
        }
        
        public System.Threading.Tasks.Task<EventInfoResponse> GetEventsAsync(int clubID, System.DateTime eventDateBegin, System.DateTime eventDateEnd, string machineName) {
            return base.Channel.GetEventsAsync(clubID, eventDateBegin, eventDateEnd, machineName);
        }
        
        public EventDetailResponse GetEventDetails(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName) {
            return base.Channel.GetEventDetails(clubID, eventID, checkedInOnly, excludeBilled, machineName);
        }
        
        public System.Threading.Tasks.Task<EventDetailResponse> GetEventDetailsAsync(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName) {
            return base.Channel.GetEventDetailsAsync(clubID, eventID, checkedInOnly, excludeBilled, machineName);
        }
        
        public EventRegistrationDetailResponse GetRegistrations(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName) {
            return base.Channel.GetRegistrations(clubID, eventID, checkedInOnly, excludeBilled, machineName);
        }
        
        public System.Threading.Tasks.Task<EventRegistrationDetailResponse> GetRegistrationsAsync(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName) {
            return base.Channel.GetRegistrationsAsync(clubID, eventID, checkedInOnly, excludeBilled, machineName);
        }
        
        public EventRegistrationUpdateResponse ProcessRegistration(int clubID, int eventID, string[] registration_ids, string machineName) {
            return base.Channel.ProcessRegistration(clubID, eventID, registration_ids, machineName);
        }
        
        public System.Threading.Tasks.Task<EventRegistrationUpdateResponse> ProcessRegistrationAsync(int clubID, int eventID, string[] registration_ids, string machineName) {
            return base.Channel.ProcessRegistrationAsync(clubID, eventID, registration_ids, machineName);
        }
        
        public RegisterMachineResponse RegisterMachine(int clubID, string machineName, string machineDescription) {
            return base.Channel.RegisterMachine(clubID, machineName, machineDescription);
        }
        
        public System.Threading.Tasks.Task<RegisterMachineResponse> RegisterMachineAsync(int clubID, string machineName, string machineDescription) {
            return base.Channel.RegisterMachineAsync(clubID, machineName, machineDescription);
        }
        
        public BookingSystemResponse GetMFBookingSetup(int clubID) {
            return base.Channel.GetMFBookingSetup(clubID);
        }
        
        public System.Threading.Tasks.Task<BookingSystemResponse> GetMFBookingSetupAsync(int clubID) {
            return base.Channel.GetMFBookingSetupAsync(clubID);
        }
        
        public BookingDetailResponse GetMFBookingReservations(int clubID, System.DateTime startDate, System.DateTime endDate, int ReservationType, int SubResourceID, int SessionType, bool checkedIn, bool checkedOut, bool cancelled, bool noShows, bool includeBilledItems) {
            return base.Channel.GetMFBookingReservations(clubID, startDate, endDate, ReservationType, SubResourceID, SessionType, checkedIn, checkedOut, cancelled, noShows, includeBilledItems);
        }
        
        public System.Threading.Tasks.Task<BookingDetailResponse> GetMFBookingReservationsAsync(int clubID, System.DateTime startDate, System.DateTime endDate, int ReservationType, int SubResourceID, int SessionType, bool checkedIn, bool checkedOut, bool cancelled, bool noShows, bool includeBilledItems) {
            return base.Channel.GetMFBookingReservationsAsync(clubID, startDate, endDate, ReservationType, SubResourceID, SessionType, checkedIn, checkedOut, cancelled, noShows, includeBilledItems);
        }
        
        public BookingUpdateResponse ProcessReservation(int clubID, string[] reservationIds, string machineName) {
            return base.Channel.ProcessReservation(clubID, reservationIds, machineName);
        }
        
        public System.Threading.Tasks.Task<BookingUpdateResponse> ProcessReservationAsync(int clubID, string[] reservationIds, string machineName) {
            return base.Channel.ProcessReservationAsync(clubID, reservationIds, machineName);
        }
        
        public BookingUpdateResponse ProcessReservationHolder(int clubID, string[] reservationHolderIds, string machineName) {
            return base.Channel.ProcessReservationHolder(clubID, reservationHolderIds, machineName);
        }
        
        public System.Threading.Tasks.Task<BookingUpdateResponse> ProcessReservationHolderAsync(int clubID, string[] reservationHolderIds, string machineName) {
            return base.Channel.ProcessReservationHolderAsync(clubID, reservationHolderIds, machineName);
        }
        
        public EventRegistrationFileDownloadResponse GetFileContent(int clubID, string fileType, string machineName) {
            return base.Channel.GetFileContent(clubID, fileType, machineName);
        }
        
        public System.Threading.Tasks.Task<EventRegistrationFileDownloadResponse> GetFileContentAsync(int clubID, string fileType, string machineName) {
            return base.Channel.GetFileContentAsync(clubID, fileType, machineName);
        }
        
        public BookingReservationsFileDownloadResponse GetBookingReservationsFileContent(int clubID, string fileType, string machineName) {
            return base.Channel.GetBookingReservationsFileContent(clubID, fileType, machineName);
        }
        
        public System.Threading.Tasks.Task<BookingReservationsFileDownloadResponse> GetBookingReservationsFileContentAsync(int clubID, string fileType, string machineName) {
            return base.Channel.GetBookingReservationsFileContentAsync(clubID, fileType, machineName);
        }
        
        public FacilityReservationsFileDownloadResponse GetFacilityReservationsFileContent(int clubID, string fileType, string machineName) {
            return base.Channel.GetFacilityReservationsFileContent(clubID, fileType, machineName);
        }
        
        public System.Threading.Tasks.Task<FacilityReservationsFileDownloadResponse> GetFacilityReservationsFileContentAsync(int clubID, string fileType, string machineName) {
            return base.Channel.GetFacilityReservationsFileContentAsync(clubID, fileType, machineName);
        }
        
        public TeeTimesFileDownloadResponse GetTeeTimesFileContent(int clubID, string fileType, string machineName) {
            return base.Channel.GetTeeTimesFileContent(clubID, fileType, machineName);
        }
        
        public System.Threading.Tasks.Task<TeeTimesFileDownloadResponse> GetTeeTimesFileContentAsync(int clubID, string fileType, string machineName) {
            return base.Channel.GetTeeTimesFileContentAsync(clubID, fileType, machineName);
        }
        
        public ValidateConnectionResponse ValidateConnection(int clubID, string sharedKey, string machineName) {
            return base.Channel.ValidateConnection(clubID, sharedKey, machineName);
        }
        
        public System.Threading.Tasks.Task<ValidateConnectionResponse> ValidateConnectionAsync(int clubID, string sharedKey, string machineName) {
            return base.Channel.ValidateConnectionAsync(clubID, sharedKey, machineName);
        }
        
        public MFIntegrationEntity.Billing.BillingDetailResponse GetEventData(int clubID, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled) {
            return base.Channel.GetEventData(clubID, downloadAllEvents, salesArea, machineName, markAsBilled);
        }
        
        public System.Threading.Tasks.Task<MFIntegrationEntity.Billing.BillingDetailResponse> GetEventDataAsync(int clubID, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled) {
            return base.Channel.GetEventDataAsync(clubID, downloadAllEvents, salesArea, machineName, markAsBilled);
        }
        
        public MFIntegrationEntity.Billing.BillingDetailResponse GetSpecificDateEventData(int clubID, System.DateTime date, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled) {
            return base.Channel.GetSpecificDateEventData(clubID, date, downloadAllEvents, salesArea, machineName, markAsBilled);
        }
        
        public System.Threading.Tasks.Task<MFIntegrationEntity.Billing.BillingDetailResponse> GetSpecificDateEventDataAsync(int clubID, System.DateTime date, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled) {
            return base.Channel.GetSpecificDateEventDataAsync(clubID, date, downloadAllEvents, salesArea, machineName, markAsBilled);
        }
        
        public MFIntegrationEntity.Billing.BillingDetailResponse GetEventDataByClubCalID(int clubID, int clubcal_id, string machineName, bool markAsBilled) {
            return base.Channel.GetEventDataByClubCalID(clubID, clubcal_id, machineName, markAsBilled);
        }
        
        public System.Threading.Tasks.Task<MFIntegrationEntity.Billing.BillingDetailResponse> GetEventDataByClubCalIDAsync(int clubID, int clubcal_id, string machineName, bool markAsBilled) {
            return base.Channel.GetEventDataByClubCalIDAsync(clubID, clubcal_id, machineName, markAsBilled);
        }
        
        public AuthorizeUserResponse AuthorizeUser(int clubID, string userName, string pwd) {
            return base.Channel.AuthorizeUser(clubID, userName, pwd);
        }
        
        public System.Threading.Tasks.Task<AuthorizeUserResponse> AuthorizeUserAsync(int clubID, string userName, string pwd) {
            return base.Channel.AuthorizeUserAsync(clubID, userName, pwd);
        }
        
        public BillingCodeResponse GetBillingCodes(int clubID) {
            return base.Channel.GetBillingCodes(clubID);
        }
        
        public System.Threading.Tasks.Task<BillingCodeResponse> GetBillingCodesAsync(int clubID) {
            return base.Channel.GetBillingCodesAsync(clubID);
        }
        
        public EventRegistrationItemUpdateResponse UpdateEventRegistrationItem(int clubID, int registration_id, string updateType, string updateValue) {
            return base.Channel.UpdateEventRegistrationItem(clubID, registration_id, updateType, updateValue);
        }
        
        public System.Threading.Tasks.Task<EventRegistrationItemUpdateResponse> UpdateEventRegistrationItemAsync(int clubID, int registration_id, string updateType, string updateValue) {
            return base.Channel.UpdateEventRegistrationItemAsync(clubID, registration_id, updateType, updateValue);
        }
    }
}
