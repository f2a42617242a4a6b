/*
 * Describes one custom column as a column schema, a field definition and a data type, all three
 * required at creation. Because the record is sealed, its copy constructor is private and its
 * Equals is not virtual. Text form, hash and equality cover the three members in the same order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal sealed record CustomColumnView : DisplayRecord,
	IEquatable<CustomColumnView>
{
	required public CustomColumnSchema Schema { get; init; }

	required public CustomFieldDefinition Definition { get; init; }

	required public FieldDataType DataType { get; init; }

	/// <summary>
	/// Shows the data type as the display type, the definition's label and code as data, and the
	/// schema's column as a postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(DataType).Data.Add(Definition?.Label, Definition?.Code).Postfix.Add(Schema.Column);

	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(CustomColumnView));
		Builder.Append(" { ");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	/// <summary>
	/// Lists Schema, Definition and DataType after any base members, and always returns true so the
	/// caller adds the trailing space.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(CustomColumnView.Schema));
		builder.Append(" = ");
		builder.Append(Schema);
		builder.Append(", ");
		builder.Append(nameof(CustomColumnView.Definition));
		builder.Append(" = ");
		builder.Append(Definition);
		builder.Append(", ");
		builder.Append(nameof(CustomColumnView.DataType));
		builder.Append(" = ");
		builder.Append(DataType.ToString());
		return true;
	}

	/// <summary>
	/// Chains the base hash with Schema, Definition and DataType in that order, multiplying by the
	/// constant before each addition.
	/// </summary>
	public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(this.Schema)) * -1521134295 + EqualityComparer<CustomFieldDefinition>.Default.GetHashCode(this.Definition!)) * -1521134295 + EqualityComparer<FieldDataType>.Default.GetHashCode(this.DataType);

	/// <summary>
	/// Private, as a sealed record requires; `with` expressions still use it to copy all three
	/// members.
	/// </summary>
	[SetsRequiredMembers]
	private CustomColumnView(CustomColumnView original) : base(original)
	{
		Schema = original.Schema;
		Definition = original.Definition;
		DataType = original.DataType;
	}

	/// <summary>
	/// Not virtual because no record can derive from this one. The base check runs before other's
	/// members are read.
	/// </summary>
	public bool Equals(CustomColumnView? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<CustomColumnSchema>.Default.Equals(Schema, other.Schema) && EqualityComparer<CustomFieldDefinition>.Default.Equals(Definition, other.Definition) && EqualityComparer<FieldDataType>.Default.Equals(this.DataType, other.DataType);

	public CustomColumnView()
	{
	}
}
