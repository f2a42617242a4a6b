namespace UniversalMigrator.Extract.RocketMatter.Agents;

/// <summary>
/// The value a missing text falls back to in the agents: blank, so the packet's own checks
/// (CreateIfValid, blank-id filters) treat it as not given.
/// </summary>
internal static class __sonarqube_type
{
	public const string __sonarqube_variable = "";
}

/// <summary>
/// The fallback for a missing tag name or participant role: blank, as for every other missing text.
/// </summary>
internal static class Lang
{
	public const string Undefined = "";
}

/// <summary>
/// Fixed parts of the activity records.
/// </summary>
internal static class Migration
{
	/// <summary>
	/// Leads every activity's id, ahead of the source id.
	/// </summary>
	public const string ID = "Activity";

	/// <summary>
	/// The invoice of an activity that is not invoiced: none.
	/// </summary>
	public const string EMPTY = "";

	/// <summary>
	/// The invoice of an invoiced activity whose invoice the source does not name; "*" is what the
	/// activity options take as billed (ActivityEngineOption.Includes_Invoice).
	/// </summary>
	public const string INVOICE = "*";
}

/// <summary>
/// Texts of the records the agents make about data they could not read.
/// </summary>
internal static class Strings
{
	/// <summary>
	/// Reads a text.
	/// </summary>
	public static string Get(Func<string> Text) => Text();

	public static string Matter_DataNotFound_Kind => "DataNotFound";

	public static string Matter_DataNotFound_Subject() => "The matter's details could not be read.";
}
