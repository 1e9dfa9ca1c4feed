/*
 * Entry point that hands one MFBillingService instance to ServiceBase.Run.
 */
using System.ServiceProcess;

namespace MFBillingService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new MFBillingService()
            });
        }
    }
}
