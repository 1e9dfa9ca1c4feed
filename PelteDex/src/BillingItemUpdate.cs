/*
 * Carries the success flag and status message of one registration update.
 */
namespace PelteDex
{
    public class BillingItemUpdate
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
