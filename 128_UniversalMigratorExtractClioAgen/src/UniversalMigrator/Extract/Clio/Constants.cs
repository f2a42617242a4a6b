namespace UniversalMigrator.Extract.Clio;

/// <summary>
/// Texts that the module's attributes and agents name.
/// </summary>
internal static class Constants
{
	/// <summary>
	/// Why the options records stay open to inheritance: the desktop and console hosts derive from them.
	/// </summary>
	public const string Inheritance_Suppression_Justification = "The options are derived from by the hosts that build them.";

	/// <summary>
	/// The text a missing value takes.
	/// </summary>
	public static string Empty => string.Empty;

	/// <summary>
	/// The kind of the error record written for a record that could not be converted.
	/// </summary>
	public static string FailedConversionPacketKind => "FAILED_CONVERSION";
}
