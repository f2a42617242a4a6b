namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// Values that the agents share.
/// </summary>
internal static class Constants
{
	/// <summary>
	/// The value of a client's custom field where its row has no column for it: no value, so the
	/// value packet is left out as invalid.
	/// </summary>
	public const string? NullValue = null;
}
