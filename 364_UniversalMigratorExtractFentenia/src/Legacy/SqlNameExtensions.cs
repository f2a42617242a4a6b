namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

/// <summary>
/// Quotes the table and column names that the legacy queries build their statements from.
/// </summary>
internal static class SqlNameExtensions
{
	/// <summary>
	/// The name in square brackets, a closing bracket inside it doubled, so that it stands as one
	/// identifier in the statement.
	/// </summary>
	public static string Escape(this string This) => $"[{This.Replace("]", "]]")}]";
}
