namespace UniversalMigrator.Common.LeanLaw;

/// <summary>
/// Helpers the extracting agents take in with a static using.
/// </summary>
public static partial class JsonHelpers
{
	/// <summary>
	/// Stands in for a value that a record must carry and lacks: it throws, so the record fails
	/// instead of being extracted without it.
	/// </summary>
	public static string Fail() => throw new InvalidOperationException("A required value is missing.");
}
