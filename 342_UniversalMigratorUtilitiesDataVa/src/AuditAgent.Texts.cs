namespace UniversalMigrator.Utilities.DataValidation.Agents;

// The text of these tables is not in this repository: each member gives its own name.

internal sealed partial class AuditAgent
{
	/// <summary>
	/// The status text that stands for a record with no status of its own.
	/// </summary>
	const string UnknownStatus = nameof(UnknownStatus);
}

internal static class X0
{
	public const string IN = nameof(IN);
	public const string PARTITION = nameof(PARTITION);
	public const string REGION = nameof(REGION);
}

internal static class Constant
{
	public const string VocabularyGroupTableName = nameof(VocabularyGroupTableName);
}
