using System;
using System.Globalization;
using System.ServiceModel;
using PelteDex.FennotraProxyService;

namespace PelteDex
{
    /// <summary>
    /// Reaches the accounting system through its proxy web service for one company. Each call
    /// opens its own client, as MFJonasRosterSyncServiceInteractor does. Dates go as invariant
    /// sortable text (yyyy-MM-ddTHH:mm:ss).
    /// </summary>
    public class CHOProxyInteractor : ICHOProxyInteractor
    {
        private string _companyCode;

        public CHOProxyInteractor(string companyCode)
        {
            _companyCode = companyCode;
        }

        public string Request(string inputXml)
        {
            return Call(c => c.InvokeAssemblyHandler(inputXml, RosterEncryptUtility.ENCRYPTION_KEY));
        }

        public string GetLastRosterUpdate(DateTime dateTime)
        {
            return Call(c => c.GetLastRosterUpdate(FormatDate(dateTime), _companyCode, RosterEncryptUtility.ENCRYPTION_KEY));
        }

        public string GetProfileSettings()
        {
            return Call(c => c.GetProfileSettings(_companyCode, "", RosterEncryptUtility.ENCRYPTION_KEY));
        }

        public string GetStatementDetailedRecordCount(string memberNumber, DateTime statementEndDate)
        {
            return Call(c => c.GetStatementDetailedRecordCount(memberNumber, FormatDate(statementEndDate), _companyCode, RosterEncryptUtility.ENCRYPTION_KEY));
        }

        public byte[] GetPhoto(string imageName, string imageType, DateTime endDate, string memberNumber)
        {
            return Call(c => c.GetPhoto(imageName, _companyCode, imageType, FormatDate(endDate), memberNumber, RosterEncryptUtility.ENCRYPTION_KEY));
        }

        private static string FormatDate(DateTime dateTime)
        {
            return dateTime.ToString("s", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Closes the client after the call, or aborts it when the call or the close fails.
        /// </summary>
        private T Call<T>(Func<ServiceClient, T> call)
        {
            var client = new ServiceClient();
            try
            {
                var result = call(client);
                client.Close();
                return result;
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }
        }
    }
}
