/*
 * Holds a shared string constant for encryption and contains no logic.
 */
using System.Security.Cryptography;

namespace PelteDex
{
	public static class RosterEncryptUtility
	{
		// Constants //
		public const string ENCRYPTION_KEY = "ENCRYPTION_KEY_PLACEHOLDER";
	}
}
