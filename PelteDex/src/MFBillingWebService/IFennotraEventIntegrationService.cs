/*
 * Declares the WCF contract a client proxy uses to reach an event, booking and billing integration
 * service. Every operation takes an int clubID first, and fifteen of the twenty also pass a
 * machineName. Each operation is declared twice, as a blocking method and as a Task-returning one
 * that shares its SOAP Action, so WCF maps both to the same message and callers may use either.
 * The operations fall into groups: event and registration lookups, booking setup and reservations,
 * processing batches of ids, downloading four kinds of file content, connection and user checks,
 * and billing data retrieval.
 */
namespace PelteDex.MFBillingWebService {
    using System;

    /// <summary>
    /// ConfigurationName ties this contract to the endpoint entries in the application's
    /// configuration; changing it without the config leaves configuration-built clients without an
    /// endpoint.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MFBillingWebService.IFennotraEventIntegrationService")]
    public interface IFennotraEventIntegrationService {
        
        /// <summary>
        /// eventDateBegin and eventDateEnd are DateTime values serialized with their Kind, so a
        /// Local value is sent with the machine's offset, a Utc value with Z and an Unspecified
        /// value with no offset; giving both ends the same Kind keeps the range from shifting.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEvents", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventsResponse")]
        EventInfoResponse GetEvents(int clubID, System.DateTime eventDateBegin, System.DateTime eventDateEnd, string machineName);
        
        /// <summary>
        /// Shares the Action of GetEvents, so WCF sends the same message; only the calling style
        /// differs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEvents", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventsResponse")]
        System.Threading.Tasks.Task<EventInfoResponse> GetEventsAsync(int clubID, System.DateTime eventDateBegin, System.DateTime eventDateEnd, string machineName);
        
        /// <summary>
        /// Takes the same parameter list as GetRegistrations but returns EventDetailResponse; both
        /// flags are bool, so swapping checkedInOnly and excludeBilled in a call still compiles.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEventDetails", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventDetailsResponse")]
        EventDetailResponse GetEventDetails(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName);
        
        /// <summary>
        /// Awaiting this task yields the same EventDetailResponse the blocking call returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEventDetails", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventDetailsResponse")]
        System.Threading.Tasks.Task<EventDetailResponse> GetEventDetailsAsync(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName);
        
        /// <summary>
        /// WCF writes parameter names as element names in the SOAP body, so renaming one here
        /// without a matching change on the service side breaks the exchange.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetRegistrations", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetRegistrationsResponse")]
        EventRegistrationDetailResponse GetRegistrations(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetRegistrations", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetRegistrationsResponse")]
        System.Threading.Tasks.Task<EventRegistrationDetailResponse> GetRegistrationsAsync(int clubID, int eventID, bool checkedInOnly, bool excludeBilled, string machineName);
        
        /// <summary>
        /// registration_ids keeps its underscore because WCF puts the parameter name on the wire;
        /// the ids are strings here, while UpdateEventRegistrationItem takes a single int
        /// registration_id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ProcessRegistration", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ProcessRegistrationResponse")]
        EventRegistrationUpdateResponse ProcessRegistration(int clubID, int eventID, string[] registration_ids, string machineName);
        
        /// <summary>
        /// Awaiting the task gives the same EventRegistrationUpdateResponse as the blocking form,
        /// one response for the whole array.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ProcessRegistration", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ProcessRegistrationResponse")]
        System.Threading.Tasks.Task<EventRegistrationUpdateResponse> ProcessRegistrationAsync(int clubID, int eventID, string[] registration_ids, string machineName);
        
        /// <summary>
        /// Takes machineName plus a machineDescription; machineName is the same argument that most
        /// of the other operations carry.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/RegisterMachine", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/RegisterMachineResponse")]
        RegisterMachineResponse RegisterMachine(int clubID, string machineName, string machineDescription);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/RegisterMachine", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/RegisterMachineResponse")]
        System.Threading.Tasks.Task<RegisterMachineResponse> RegisterMachineAsync(int clubID, string machineName, string machineDescription);
        
        /// <summary>
        /// Takes clubID alone, like GetBillingCodes; it is one of the five operations with no
        /// machineName.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingSetup", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingSetupResponse")]
        BookingSystemResponse GetMFBookingSetup(int clubID);
        
        /// <summary>
        /// Returns a Task whose result is the BookingSystemResponse for the given clubID.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingSetup", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingSetupResponse")]
        System.Threading.Tasks.Task<BookingSystemResponse> GetMFBookingSetupAsync(int clubID);

        /// <summary>
        /// Eleven positional arguments: a date range, three ints, then five bools in the order
        /// checkedIn, checkedOut, cancelled, noShows, includeBilledItems; a call that puts the
        /// bools in the wrong order still compiles but sends different flag values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingReservations", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingReservationsResponse")]
        BookingDetailResponse GetMFBookingReservations(int clubID, System.DateTime startDate, System.DateTime endDate, int ReservationType, int SubResourceID, int SessionType, bool checkedIn, bool checkedOut, bool cancelled, bool noShows, bool includeBilledItems);
        
        /// <summary>
        /// The capitalized ReservationType, SubResourceID and SessionType names are part of the
        /// wire contract and must stay exactly as they are.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingReservations", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetMFBookingReservationsResponse")]
        System.Threading.Tasks.Task<BookingDetailResponse> GetMFBookingReservationsAsync(int clubID, System.DateTime startDate, System.DateTime endDate, int ReservationType, int SubResourceID, int SessionType, bool checkedIn, bool checkedOut, bool cancelled, bool noShows, bool includeBilledItems);
        
        /// <summary>
        /// Sends a batch of reservation ids as a string array and gets back a single
        /// BookingUpdateResponse for the whole batch, not one per id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservation", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservationResponse")]
        BookingUpdateResponse ProcessReservation(int clubID, string[] reservationIds, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservation", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservationResponse")]
        System.Threading.Tasks.Task<BookingUpdateResponse> ProcessReservationAsync(int clubID, string[] reservationIds, string machineName);
        
        /// <summary>
        /// Has the same shape and return type as ProcessReservation, so passing reservation ids
        /// here instead of holder ids compiles without complaint.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservationHolder", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservationHolderResponse")]
        BookingUpdateResponse ProcessReservationHolder(int clubID, string[] reservationHolderIds, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservationHolder", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ProcessReservationHolderResponse")]
        System.Threading.Tasks.Task<BookingUpdateResponse> ProcessReservationHolderAsync(int clubID, string[] reservationHolderIds, string machineName);
        
        /// <summary>
        /// GetFileContent and the three file operations after it take identical arguments and
        /// differ only in their response type; fileType is free text that this contract does not
        /// restrict.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetFileContentResponse")]
        EventRegistrationFileDownloadResponse GetFileContent(int clubID, string fileType, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetFileContentResponse")]
        System.Threading.Tasks.Task<EventRegistrationFileDownloadResponse> GetFileContentAsync(int clubID, string fileType, string machineName);

        /// <summary>
        /// Returns BookingReservationsFileDownloadResponse for the same clubID, fileType and
        /// machineName arguments as GetFileContent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetBookingReservationsFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetBookingReservationsFileContentResponse")]
        BookingReservationsFileDownloadResponse GetBookingReservationsFileContent(int clubID, string fileType, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetBookingReservationsFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetBookingReservationsFileContentResponse")]
        System.Threading.Tasks.Task<BookingReservationsFileDownloadResponse> GetBookingReservationsFileContentAsync(int clubID, string fileType, string machineName);

        /// <summary>
        /// Same argument shape again, returning the facility reservations response type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetFacilityReservationsFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetFacilityReservationsFileContentResponse")]
        FacilityReservationsFileDownloadResponse GetFacilityReservationsFileContent(int clubID, string fileType, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetFacilityReservationsFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetFacilityReservationsFileContentResponse")]
        System.Threading.Tasks.Task<FacilityReservationsFileDownloadResponse> GetFacilityReservationsFileContentAsync(int clubID, string fileType, string machineName);

        /// <summary>
        /// The last of the four file operations; its response type is TeeTimesFileDownloadResponse.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetTeeTimesFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetTeeTimesFileContentResponse")]
        TeeTimesFileDownloadResponse GetTeeTimesFileContent(int clubID, string fileType, string machineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetTeeTimesFileContent", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetTeeTimesFileContentResponse")]
        System.Threading.Tasks.Task<TeeTimesFileDownloadResponse> GetTeeTimesFileContentAsync(int clubID, string fileType, string machineName);

        /// <summary>
        /// The only operation that carries a sharedKey; the key goes in the message body as a plain
        /// string, so how it is protected in transit depends on the endpoint's binding.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ValidateConnection", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ValidateConnectionResponse")]
        ValidateConnectionResponse ValidateConnection(int clubID, string sharedKey, string machineName);
        
        /// <summary>
        /// Returns a Task of ValidateConnectionResponse read from the same reply message as the
        /// blocking call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/ValidateConnection", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/ValidateConnectionResponse")]
        System.Threading.Tasks.Task<ValidateConnectionResponse> ValidateConnectionAsync(int clubID, string sharedKey, string machineName);
        
        /// <summary>
        /// Returns a type from MFIntegrationEntity.Billing instead of this namespace, as do the
        /// next two operations; downloadAllEvents, salesArea and markAsBilled are sent exactly as
        /// given.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEventData", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventDataResponse")]
        MFIntegrationEntity.Billing.BillingDetailResponse GetEventData(int clubID, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEventData", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventDataResponse")]
        System.Threading.Tasks.Task<MFIntegrationEntity.Billing.BillingDetailResponse> GetEventDataAsync(int clubID, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled);
        
        /// <summary>
        /// Matches GetEventData except for an added DateTime date placed before downloadAllEvents,
        /// so every later argument moves one position to the right.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetSpecificDateEventData", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetSpecificDateEventDataResponse")]
        MFIntegrationEntity.Billing.BillingDetailResponse GetSpecificDateEventData(int clubID, System.DateTime date, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled);
        
        /// <summary>
        /// The async form keeps the same argument order, with date second.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetSpecificDateEventData", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetSpecificDateEventDataResponse")]
        System.Threading.Tasks.Task<MFIntegrationEntity.Billing.BillingDetailResponse> GetSpecificDateEventDataAsync(int clubID, System.DateTime date, bool downloadAllEvents, string salesArea, string machineName, bool markAsBilled);
        
        /// <summary>
        /// Selects by an int clubcal_id and drops downloadAllEvents and salesArea, keeping
        /// machineName and markAsBilled.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEventDataByClubCalID", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventDataByClubCalIDResponse")]
        MFIntegrationEntity.Billing.BillingDetailResponse GetEventDataByClubCalID(int clubID, int clubcal_id, string machineName, bool markAsBilled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetEventDataByClubCalID", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetEventDataByClubCalIDResponse")]
        System.Threading.Tasks.Task<MFIntegrationEntity.Billing.BillingDetailResponse> GetEventDataByClubCalIDAsync(int clubID, int clubcal_id, string machineName, bool markAsBilled);
        
        /// <summary>
        /// userName and pwd travel as plain string parameters; as with sharedKey, how they are
        /// protected on the wire depends on the configured binding.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/AuthorizeUser", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/AuthorizeUserResponse")]
        AuthorizeUserResponse AuthorizeUser(int clubID, string userName, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/AuthorizeUser", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/AuthorizeUserResponse")]
        System.Threading.Tasks.Task<AuthorizeUserResponse> AuthorizeUserAsync(int clubID, string userName, string pwd);
        
        /// <summary>
        /// Takes only clubID and returns BillingCodeResponse, with no date, flag or machine
        /// arguments.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetBillingCodes", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetBillingCodesResponse")]
        BillingCodeResponse GetBillingCodes(int clubID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/GetBillingCodes", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/GetBillingCodesResponse")]
        System.Threading.Tasks.Task<BillingCodeResponse> GetBillingCodesAsync(int clubID);
        
        /// <summary>
        /// Addresses one registration by its int id; updateType and updateValue are both free
        /// strings, so the contract itself places no limit on which update types or values are
        /// sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/UpdateEventRegistrationItem", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/UpdateEventRegistrationItemResponse")]
        EventRegistrationItemUpdateResponse UpdateEventRegistrationItem(int clubID, int registration_id, string updateType, string updateValue);
        
        /// <summary>
        /// Shares the UpdateEventRegistrationItem Action, as each async form in this contract does
        /// with its blocking twin.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFennotraEventIntegrationService/UpdateEventRegistrationItem", ReplyAction="http://tempuri.org/IFennotraEventIntegrationService/UpdateEventRegistrationItemResponse")]
        System.Threading.Tasks.Task<EventRegistrationItemUpdateResponse> UpdateEventRegistrationItemAsync(int clubID, int registration_id, string updateType, string updateValue);
    }
}
