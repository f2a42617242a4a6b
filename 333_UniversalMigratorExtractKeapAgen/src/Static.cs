namespace UniversalMigrator.Extract.Keap.Agents;

/// <summary>
/// The text a missing value takes in the records (the notes' and matters' titles read it through
/// the `using static System.StringExtensions_NullAndEmpty`, whose Default is not in the build).
/// </summary>
internal static class Default
{
	public static string NullValue => "";
}

/// <summary>
/// Fixed names of the records the agents make without a source record of their own.
/// </summary>
internal static class Static
{
	/// <summary>
	/// The stage of the task made from an opportunity's next-action notes; part of that task's id.
	/// </summary>
	public static string NextActionTaskEntry => "Next Action";
}
