namespace UniversalMigrator.Extract.TelteFen.Legacy;

/// <summary>
/// Provides conversion for <see cref="CommunicationDirection"/>.
/// </summary>
internal class CommunicationDirections
{
	/// <summary>
	/// Parses a <see cref="CommunicationDirection"/> from the database.
	/// </summary>
	/// <param name="Input">The string to process.</param>
	public static CommunicationDirection Parse( string Input )
	{
		// The match ignores case, so "in", "In" and "IN" give the same result. Any other text,
		// including an empty string, yields Unknown rather than throwing, so rows with an
		// unexpected direction are still read. Keep this mapping in step with how the migration
		// interprets Sent and Received.
		return Input.ToUpperInvariant() switch
		{
			"IN" => CommunicationDirection.Received,
			"OUT" => CommunicationDirection.Sent,
			_ => CommunicationDirection.Unknown
		};
	}
}
