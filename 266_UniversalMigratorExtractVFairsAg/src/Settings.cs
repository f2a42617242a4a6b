namespace UniversalMigrator.Extract.VFairs.Agents;

/// <summary>
/// Values the service gives in its records.
/// </summary>
internal static class Settings
{
	/// <summary>
	/// The status of a session that takes place; the service gives its flags as the text "1" or "0".
	/// </summary>
	public static string Status_Scheduled => "1";
}
