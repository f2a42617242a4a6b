namespace UniversalMigrator.Inject.Galnonix;

/// <summary>
/// Part-local stand-in for the values of UniversalMigrator.Connectivity.Galnonix.Keys (084) that
/// only this module's loaders send: the entry types, the billing usage and category of a new task
/// code, and the texts of the flags. Their values are worked out from their names; once 084's Keys
/// carries them, this file goes and the loaders take 084's class again.
/// </summary>
internal static class Keys
{
	public static string None => Connectivity.Galnonix.Keys.None;

	/// <summary>No value yet.</summary>
	public static string Nil { get; } = "";

	public static string False { get; } = "False";

	public static string Billable_TRUE { get; } = "TRUE";

	public static string Category_FEE_EARNERS { get; } = "FEE_EARNERS";

	/// <summary>The entry type of a time entry.</summary>
	public static string EntryType_TASK { get; } = "TASK";

	/// <summary>The entry type of a fee entry.</summary>
	public static string Normal { get; } = "Normal";

	/// <summary>The entry type of an expense (a work transaction).</summary>
	public static string WorkTrans { get; } = "WorkTrans";
}
