namespace UniversalMigrator.Extract.Omega.Agents;

/// <summary>
/// A new unique id, where the source gives none.
/// </summary>
internal static class NewId
{
	public static string NextString() => Guid.NewGuid().ToString("N");
}

/// <summary>
/// The id that stands for no record, where a reference is optional.
/// </summary>
internal static class Universe
{
	public static string EmptyId { get; } = string.Empty;
}

/// <summary>
/// The reference of an entry that has no invoice to point at; agents use its name only.
/// </summary>
internal static class UnkeyedReference
{
}
