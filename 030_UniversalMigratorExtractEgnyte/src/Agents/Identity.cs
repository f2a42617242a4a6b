using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Extract.Egnyte.Agents;

/// <summary>
/// The texts the document agent starts from.
/// </summary>
internal static class Identity
{
	/// <summary>
	/// A blank value, which a field keeps until its case sets it.
	/// </summary>
	public static string New => string.Empty;

	/// <summary>
	/// The folder under the content cache path that holds the downloaded versions.
	/// </summary>
	public static string Cache => nameof(Cache);
}

/// <summary>
/// What the agents share whatever they read.
/// </summary>
internal static class Agent
{
	/// <summary>
	/// Joins a custom field's namespace and key into one folder name.
	/// </summary>
	public const string JoinUnicodeNames = CustomFieldValueJson.NamespaceSeparator;
}
