using System.Collections.Frozen;

namespace Microsoft.Data.Sqlite;

/// <summary>
/// The schema names SQLite gives the databases of every connection itself: the main file and the
/// temporary one.
/// </summary>
public static class SystemDatabases
{
	/// <summary>
	/// Lookup ignores case, so "MAIN" and "main" both match.
	/// </summary>
	public static FrozenDictionary<string, string> All { get; } =
		new Dictionary<string, string>()
		{
			{"main", "main"},
			{"temp", "temp"},
		}.ToFrozenDictionary(StringComparer.InvariantCultureIgnoreCase);
}
