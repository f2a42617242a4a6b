namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	/// <summary>
	/// Defines the possible directions for phone communications.
	/// </summary>
	internal enum PhoneCommunicationDirection
	{
		/// <summary>Initial state.</summary>
		Unknown,
		/// <summary>Inbound phone communication.</summary>
		Inbound,
		/// <summary>Outbound phone communication.</summary>
		Outbound,
	}
}
