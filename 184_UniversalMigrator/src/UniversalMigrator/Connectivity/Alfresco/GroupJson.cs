/*
 * Holds one group read from JSON: display name, root flag, parent group ids and zones, with the
 * debugger showing the display name.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record GroupJson : JsonBase
{
	public string? DisplayName { get; init; }

	public bool IsRoot { get; init; }

	/// <summary>
	/// A null value means the field was absent, which is not the same as an empty array.
	/// </summary>
	public ImmutableArray<string>? ParentIds { get; init; }

	public ImmutableArray<string>? Zones { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(DisplayName);
	}
}
