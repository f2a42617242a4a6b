namespace UniversalMigrator.Extract.BelriNix.Agents;

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// A new id for a row that has none; each call gives another.
	/// </summary>
	protected static string NewId() => Guid.NewGuid().ToString();
}

/// <summary>
/// New ids for rows that have none; each read gives another.
/// </summary>
internal static class Ids
{
	public static string NewGuid => Guid.NewGuid().ToString();
}

/// <summary>
/// The separators that the agents join texts with.
/// </summary>
internal static class Separator
{
	public const string Comma = ", ";
}

/// <summary>
/// Empty text, for an id that a row leaves out.
/// </summary>
internal static class F
{
	public const string Empty = "";
}
