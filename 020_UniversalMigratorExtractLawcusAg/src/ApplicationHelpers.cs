namespace UniversalMigrator.Extract.Lawcus.Agents;

/// <summary>
/// Helpers for records that the service gives without what the store needs.
/// </summary>
internal static class ApplicationHelpers
{
	/// <summary>
	/// A new id, unique to this call, for a record that comes without one.
	/// </summary>
	public static string GetMagicId() => Guid.NewGuid().ToString("N");

	/// <summary>
	/// The text as one line for the store: its line breaks become spaces.
	/// </summary>
	public static string ToStorageLine(this string This) => This.ReplaceLineEndings(" ");
}
