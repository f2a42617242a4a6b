namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// The texts MatterAgent writes for matters whose client-and-matter pair is repeated.
/// </summary>
internal static class MatterMessages
{
	/// <summary>
	/// The warning of a matter that is the first of its pair: none.
	/// </summary>
	public const string Unique = "";

	public const string DuplicateSeparator = "Duplicate";

	public const string DuplicateSubject = "Duplicate matter";

	public const string Duplicate = "The matter contained more than one entry. The duplicates have been added and have been assigned new IDs.";
}
