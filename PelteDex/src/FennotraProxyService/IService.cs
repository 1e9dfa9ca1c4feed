/*
 * Declares the WCF contract a client proxy uses to call a remote service. It offers an XML-in,
 * XML-out handler call, a photo fetch that returns raw bytes, and three string-valued lookups for
 * profile settings, last roster update and statement record count. Each operation is declared
 * twice, as a blocking method and as a Task-returning method, and both share one SOAP Action, so
 * WCF maps them to the same message. Every argument is a string, dates included, and every call
 * carries a key argument.
 */
namespace PelteDex.FennotraProxyService {
    using System;
    
    
    /// <summary>
    /// ConfigurationName ties this contract to the endpoint entries in the application's
    /// configuration; if it is changed without the config, clients built from configuration lose
    /// their endpoint.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FennotraProxyService.IService")]
    public interface IService {
        
        /// <summary>
        /// inputXml and the result are plain strings; nothing in this contract parses or checks the
        /// XML.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/InvokeAssemblyHandler", ReplyAction="http://tempuri.org/IService/InvokeAssemblyHandlerResponse")]
        string InvokeAssemblyHandler(string inputXml, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/InvokeAssemblyHandler", ReplyAction="http://tempuri.org/IService/InvokeAssemblyHandlerResponse")]
        System.Threading.Tasks.Task<string> InvokeAssemblyHandlerAsync(string inputXml, string key);
        
        /// <summary>
        /// The photo comes back as a byte array rather than a string; enddate is sent as text, so
        /// the caller decides how the date is written.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPhoto", ReplyAction="http://tempuri.org/IService/GetPhotoResponse")]
        byte[] GetPhoto(string imageName, string company, string type, string enddate, string membernumber, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetPhoto", ReplyAction="http://tempuri.org/IService/GetPhotoResponse")]
        System.Threading.Tasks.Task<byte[]> GetPhotoAsync(string imageName, string company, string type, string enddate, string membernumber, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetProfileSettings", ReplyAction="http://tempuri.org/IService/GetProfileSettingsResponse")]
        string GetProfileSettings(string company, string nothing, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetProfileSettings", ReplyAction="http://tempuri.org/IService/GetProfileSettingsResponse")]
        System.Threading.Tasks.Task<string> GetProfileSettingsAsync(string company, string nothing, string key);
        
        /// <summary>
        /// dateTime is a string here, so any DateTime conversion has to happen before this call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetLastRosterUpdate", ReplyAction="http://tempuri.org/IService/GetLastRosterUpdateResponse")]
        string GetLastRosterUpdate(string dateTime, string company, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetLastRosterUpdate", ReplyAction="http://tempuri.org/IService/GetLastRosterUpdateResponse")]
        System.Threading.Tasks.Task<string> GetLastRosterUpdateAsync(string dateTime, string company, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStatementDetailedRecordCount", ReplyAction="http://tempuri.org/IService/GetStatementDetailedRecordCountResponse")]
        string GetStatementDetailedRecordCount(string memberNumber, string statementEndDate, string company, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/GetStatementDetailedRecordCount", ReplyAction="http://tempuri.org/IService/GetStatementDetailedRecordCountResponse")]
        System.Threading.Tasks.Task<string> GetStatementDetailedRecordCountAsync(string memberNumber, string statementEndDate, string company, string key);
    }
}
