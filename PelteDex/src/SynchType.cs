namespace PelteDex
{
	/// <summary>
	/// Enumerator of the system supported synch types.
	/// </summary>
	public enum SynchType
	{
		/// <summary>
		/// Values are implicit (0, 1, 2), so inserting or reordering members changes the number of
		/// every later one wherever it is stored or sent as an integer.
		/// </summary>
		Roster,
		ConfigSettings,
		ConfigSync,
	}
}
