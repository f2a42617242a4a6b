/*
 * Describes an address area with exactly eight fixed column slots, each of which may be null.
 * GetColumns collects the filled slots in slot order. ToView converts all eight slots one to one
 * into an InternationalAddressAreaView, alongside the area's looked-up definition. ToString and
 * PrintMembers print every slot, nulls included, after the base members.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record InternationalAddressAreaSchema : AreaSchema
{
	/// <summary>
	/// All eight slots are required, so an initializer must set each one, though null is accepted.
	/// </summary>
	public required CustomColumnSchema? Column1 { get; init; }
	public required CustomColumnSchema? Column2 { get; init; }
	public required CustomColumnSchema? Column3 { get; init; }
	public required CustomColumnSchema? Column4 { get; init; }
	public required CustomColumnSchema? Column5 { get; init; }
	public required CustomColumnSchema? Column6 { get; init; }
	public required CustomColumnSchema? Column7 { get; init; }
	public required CustomColumnSchema? Column8 { get; init; }

	/// <summary>
	/// Returns slots 1 to 8 in order with nulls dropped. For example, with only Column2 and Column5
	/// set, the result has two entries, Column2 first.
	/// </summary>
	public override IEnumerable<CustomColumnSchema?> GetColumns()
		=> new CustomColumnSchema?[]
			{
				Column1,
				Column2,
				Column3,
				Column4,
				Column5,
				Column6,
				Column7,
				Column8
			}
			.WhereIsNotNull()
			.ToArray();
	/// <summary>
	/// Unlike ExtendableAreaSchema, nulls are not filtered here. Each slot, null or not, goes
	/// straight to SchemaConverter.ToView with the same Properties dictionary, and the view keeps
	/// the same eight positions.
	/// </summary>
	public override AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties)
		=> new InternationalAddressAreaView()
		{
			Definition = Properties.TryGetValue(PropertyId),
			Schema = this,
			Column1 = SchemaConverter.ToView(Column1, Properties),
			Column2 = SchemaConverter.ToView(Column2, Properties),
			Column3 = SchemaConverter.ToView(Column3, Properties),
			Column4 = SchemaConverter.ToView(Column4, Properties),
			Column5 = SchemaConverter.ToView(Column5, Properties),
			Column6 = SchemaConverter.ToView(Column6, Properties),
			Column7 = SchemaConverter.ToView(Column7, Properties),
			Column8 = SchemaConverter.ToView(Column8, Properties)
		};
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(InternationalAddressAreaSchema));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// Always returns true, so ToString adds a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Column1));
		builder.Append(" = ");
		builder.Append(Column1);

		builder.Append(", ");
		builder.Append(nameof(Column2));
		builder.Append(" = ");
		builder.Append(Column2);

		builder.Append(", ");
		builder.Append(nameof(Column3));
		builder.Append(" = ");
		builder.Append(Column3);

		builder.Append(", ");
		builder.Append(nameof(Column4));
		builder.Append(" = ");
		builder.Append(Column4);

		builder.Append(", ");
		builder.Append(nameof(Column5));
		builder.Append(" = ");
		builder.Append(Column5);

		builder.Append(", ");
		builder.Append(nameof(Column6));
		builder.Append(" = ");
		builder.Append(Column6);

		builder.Append(", ");
		builder.Append(nameof(Column7));
		builder.Append(" = ");
		builder.Append(Column7);

		builder.Append(", ");
		builder.Append(nameof(Column8));
		builder.Append(" = ");
		builder.Append(Column8);

		return true;
	}
}
