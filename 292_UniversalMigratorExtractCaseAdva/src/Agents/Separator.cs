namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

/// <summary>
/// The separators that the calendar agents join the subjects of an entry's types with; the dash is
/// the one that JoinSeparator uses by default.
/// </summary>
internal static class Separator
{
	public const string Space = " ";
	public const string Dash = " - ";
}
