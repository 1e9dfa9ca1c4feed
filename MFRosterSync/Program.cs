/*
 * Reads App.config and hands its values, unchecked, to a sync provider built around a proxy client
 * and a roster service client, then runs that provider once.
 */
using System.Configuration;
using MFUtility.Utility.StringExtensions;
using PelteDex;

namespace MFRosterSync
{
    /// <summary>
    /// Runs one roster sync with the settings of App.config. Exits 0 when the sync succeeds and 1
    /// otherwise.
    /// </summary>
    static class Program
    {
        static int Main()
        {
            var settings = ConfigurationManager.AppSettings;
            // The product is read once because both the service client and the provider take it.
            var product = settings["JonasProduct"];
            // A missing or non-numeric RosterUpdateInterval becomes 0 through ToInt rather than
            // throwing; a missing key of any other kind is passed on as null.
            var provider = new MFSyncProvider(
                new CHOProxyInteractor(settings["CompanyCode"]),
                new MFJonasRosterSyncServiceInteractor(product, settings["ClubID"]),
                settings["CompanyCode"],
                settings["RosterUpdateInterval"].ToInt(),
                settings["UpdatesFileDirectory"],
                product,
                settings["JonasProductVersion"],
                settings["ClubID"],
                settings["LogFilePath"]);
            return provider.Sync() ? 0 : 1;
        }
    }
}
