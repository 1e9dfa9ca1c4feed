/*
 * Passes each operation of the proxy service straight to the channel that ClientBase opens, in a
 * blocking form and a Task form. CHOProxyInteractor creates one client per call, uses only the
 * blocking forms, and closes the client afterwards or aborts it on failure. The key argument of
 * every operation carries RosterEncryptUtility.ENCRYPTION_KEY from that caller.
 */
namespace PelteDex.FennotraProxyService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceClient : System.ServiceModel.ClientBase<PelteDex.FennotraProxyService.IService>, PelteDex.FennotraProxyService.IService {
        
        /// <summary>
        /// With no arguments, ClientBase takes the endpoint and binding from the application
        /// configuration, so a missing endpoint entry fails here.
        /// </summary>
        public ServiceClient() {
        }
        
        public string InvokeAssemblyHandler(string inputXml, string key) {
            return base.Channel.InvokeAssemblyHandler(inputXml, key);
        }
        
        /// <summary>
        /// The Task form returns before the reply arrives, so the client must stay open until the
        /// task completes.
        /// </summary>
        public System.Threading.Tasks.Task<string> InvokeAssemblyHandlerAsync(string inputXml, string key) {
            return base.Channel.InvokeAssemblyHandlerAsync(inputXml, key);
        }
        
        /// <summary>
        /// enddate arrives as invariant sortable text (yyyy-MM-ddTHH:mm:ss), and the photo comes
        /// back as raw bytes.
        /// </summary>
        public byte[] GetPhoto(string imageName, string company, string type, string enddate, string membernumber, string key) {
            return base.Channel.GetPhoto(imageName, company, type, enddate, membernumber, key);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetPhotoAsync(string imageName, string company, string type, string enddate, string membernumber, string key) {
            return base.Channel.GetPhotoAsync(imageName, company, type, enddate, membernumber, key);
        }
        
        /// <summary>
        /// CHOProxyInteractor always passes an empty string for the nothing parameter.
        /// </summary>
        public string GetProfileSettings(string company, string nothing, string key) {
            return base.Channel.GetProfileSettings(company, nothing, key);
        }
        
        public System.Threading.Tasks.Task<string> GetProfileSettingsAsync(string company, string nothing, string key) {
            return base.Channel.GetProfileSettingsAsync(company, nothing, key);
        }
        
        /// <summary>
        /// dateTime is the same sortable text as enddate.
        /// </summary>
        public string GetLastRosterUpdate(string dateTime, string company, string key) {
            return base.Channel.GetLastRosterUpdate(dateTime, company, key);
        }
        
        public System.Threading.Tasks.Task<string> GetLastRosterUpdateAsync(string dateTime, string company, string key) {
            return base.Channel.GetLastRosterUpdateAsync(dateTime, company, key);
        }
        
        /// <summary>
        /// The count comes back as text, not as a number.
        /// </summary>
        public string GetStatementDetailedRecordCount(string memberNumber, string statementEndDate, string company, string key) {
            return base.Channel.GetStatementDetailedRecordCount(memberNumber, statementEndDate, company, key);
        }
        
        public System.Threading.Tasks.Task<string> GetStatementDetailedRecordCountAsync(string memberNumber, string statementEndDate, string company, string key) {
            return base.Channel.GetStatementDetailedRecordCountAsync(memberNumber, statementEndDate, company, key);
        }
    }
}
