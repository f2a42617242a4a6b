namespace UniversalMigrator.Extract.FilePro.Agents;

/// <summary>
/// Ids for rows that carry none of their own.
/// </summary>
internal static class RandomHelper
{
	/// <summary>
	/// A new random id, a GUID as text.
	/// </summary>
	public static string Guid() => System.Guid.NewGuid().ToString();
}
