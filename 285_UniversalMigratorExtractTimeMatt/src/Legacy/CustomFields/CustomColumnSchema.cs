/*
 * Holds one custom column's schema entry: an optional field number, the property id it belongs to
 * and a possibly null column name. The debugger display is keyed on the property id, and ToString
 * is written out by hand in the usual record form, "Name { A = ..., B = ... }".
 */
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal sealed record CustomColumnSchema : DisplayRecord, IHasProperty
{
	public long? FieldNumber { get; init; }
	public required long PropertyId { get; init; }
	public required CustomColumnName? Column { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(PropertyId).Data.Add(Column);
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(CustomColumnSchema));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// Always returns true, so ToString adds a space before the closing brace. A null FieldNumber
	/// or Column prints as empty text after " = ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(FieldNumber));
		builder.Append(" = ");
		builder.Append(FieldNumber.ToString());

		builder.Append(", ");
		builder.Append(nameof(PropertyId));
		builder.Append(" = ");
		builder.Append(PropertyId.ToString());

		builder.Append(", ");
		builder.Append(nameof(Column));
		builder.Append(" = ");
		builder.Append(Column);

		return true;
	}
}
