/*
 * Describes an area holding an ordered list of column slots, any of which may be empty. GetColumns
 * returns only the filled slots. ToView keeps every slot and leaves empty ones as null, so
 * positions in the view match positions in Columns.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record ExtendableAreaSchema : AreaSchema
{
	public required ImmutableArray<CustomColumnSchema?> Columns { get; init; } = ImmutableArray<CustomColumnSchema?>.Empty;
	public override IEnumerable<CustomColumnSchema?> GetColumns() => Columns.WhereIsNotNull().ToArray();
	/// <summary>
	/// Looks up the area's own definition by PropertyId, then converts each non-null column against
	/// the same dictionary. Null slots stay null.
	/// </summary>
	public override AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties)
		=> new ExtendableAreaView()
		{
			Definition = Properties.TryGetValue(PropertyId),
			Schema = this,
			Columns = Columns.Select(x => x is null ? null : SchemaConverter.ToView(x, Properties)).ToImmutableArray()
		};
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(ExtendableAreaSchema));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Columns));
		builder.Append(" = ");
		builder.Append(Columns.ToString());

		return true;
	}
}
