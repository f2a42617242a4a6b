using System.Collections.Immutable;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// The database column behind a custom column schema: the column's name, and, where the schema
/// gives them, the table that holds it and the names the column is known by on screen. A plain
/// column name converts to it (no table, no other names), and it reads as its column name wherever
/// a text is wanted, so the schemas that give only the name and the readers that key values by
/// name treat both alike.
/// </summary>
internal sealed record CustomColumnName(string? Table, string Name, ImmutableArray<string> Names)
{
	public CustomColumnName(string Name) : this(null, Name, []) { }

	public static implicit operator CustomColumnName(string Name) => new(Name);

	public static implicit operator string?(CustomColumnName? This) => This?.Name;

	public override string ToString() => Name;
}
