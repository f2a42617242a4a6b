namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// New unique identifiers, for records that the service gives none.
/// </summary>
internal static class StringNoise
{
	/// <summary>A new identifier, different on every call.</summary>
	public static string Next() => Guid.NewGuid().ToString();
}

/// <summary>
/// New unique identifiers, for definitions that the service gives none.
/// </summary>
internal static class Stack
{
	/// <summary>A new identifier, different on every call.</summary>
	public static string ID() => Guid.NewGuid().ToString();
}

internal static class IdExtensions
{
	/// <summary>
	/// The text as an id or value to store: a missing one becomes empty text.
	/// </summary>
	public static string ToId(this string? This) => This ?? string.Empty;
}
