namespace PelteDex.MFFennotraRosterSyncService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MFJonasRosterSyncService.IRosterSyncService")]
    public interface IRosterSyncService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/ValidateConnection", ReplyAction="http://tempuri.org/IRosterSyncService/ValidateConnectionResponse")]
        RosterSyncResponse ValidateConnection(string clubIdentifier, string systemType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/ValidateConnection", ReplyAction="http://tempuri.org/IRosterSyncService/ValidateConnectionResponse")]
        System.Threading.Tasks.Task<RosterSyncResponse> ValidateConnectionAsync(string clubIdentifier, string systemType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/GetChanges", ReplyAction="http://tempuri.org/IRosterSyncService/GetChangesResponse")]
        RosterSyncResponse GetChanges(string clubIdentifier, System.DateTime startTime, System.DateTime endTime, string systemType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/GetChanges", ReplyAction="http://tempuri.org/IRosterSyncService/GetChangesResponse")]
        System.Threading.Tasks.Task<RosterSyncResponse> GetChangesAsync(string clubIdentifier, System.DateTime startTime, System.DateTime endTime, string systemType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/UploadChanges", ReplyAction="http://tempuri.org/IRosterSyncService/UploadChangesResponse")]
        RosterSyncUploadResponse UploadChanges(string clubIdentifier, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.Members> members);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/UploadChanges", ReplyAction="http://tempuri.org/IRosterSyncService/UploadChangesResponse")]
        System.Threading.Tasks.Task<RosterSyncUploadResponse> UploadChangesAsync(string clubIdentifier, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.Members> members);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/UploadConfiguration", ReplyAction="http://tempuri.org/IRosterSyncService/UploadConfigurationResponse")]
        RosterSyncResponse UploadConfiguration(string clubIdentifier, MFIntegrationEntity.Roster.MetaData.Configurations data, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.MetaData.AddressType> addressTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/UploadConfiguration", ReplyAction="http://tempuri.org/IRosterSyncService/UploadConfigurationResponse")]
        System.Threading.Tasks.Task<RosterSyncResponse> UploadConfigurationAsync(string clubIdentifier, MFIntegrationEntity.Roster.MetaData.Configurations data, string systemType, System.Collections.Generic.List<MFIntegrationEntity.Roster.MetaData.AddressType> addressTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/UploadMemberImage", ReplyAction="http://tempuri.org/IRosterSyncService/UploadMemberImageResponse")]
        RosterSyncUploadResponse UploadMemberImage(string clubIdentifier, string systemType, string memberNumber, MFIntegrationEntity.Roster.PhotoImageResponse res);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRosterSyncService/UploadMemberImage", ReplyAction="http://tempuri.org/IRosterSyncService/UploadMemberImageResponse")]
        System.Threading.Tasks.Task<RosterSyncUploadResponse> UploadMemberImageAsync(string clubIdentifier, string systemType, string memberNumber, MFIntegrationEntity.Roster.PhotoImageResponse res);
    }
}
