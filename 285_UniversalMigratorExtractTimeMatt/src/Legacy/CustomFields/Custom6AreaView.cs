/*
 * Area view over a Custom6AreaSchema with six optional column slots: Column1 to Column5 and
 * Column8. GetColumns turns the set slots into a dense list in slot order. Text form, hash and
 * equality each extend the AreaView base with the six slots in that same order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record Custom6AreaView : AreaView<Custom6AreaSchema>,
	IEquatable<Custom6AreaView>
{
	/// <summary>
	/// Each slot may be null. A null slot is left out of GetColumns but still takes part, as null,
	/// in the text, hash and equality.
	/// </summary>
	public CustomColumnView? Column1 { get; init; }

	public CustomColumnView? Column2 { get; init; }

	public CustomColumnView? Column3 { get; init; }

	public CustomColumnView? Column4 { get; init; }

	public CustomColumnView? Column5 { get; init; }

	public CustomColumnView? Column8 { get; init; }

	/// <summary>
	/// Lists the slots in fixed order, drops the null ones and copies the rest to an array. With
	/// only Column2 and Column8 set the result is [Column2, Column8]; with none set it is empty.
	/// </summary>
	public override IEnumerable<CustomColumnView> GetColumns() => new CustomColumnView?[] { Column1, Column2, Column3, Column4, Column5, Column8 }.WhereIsNotNull().ToArray();

	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(Custom6AreaView));
		Builder.Append(" { ");
		// PrintMembers here always returns true, so a space is always written before the closing
		// brace.
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is written only when the base printed members, so the list never starts
		// with a comma.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column1));
		builder.Append(" = ");
		builder.Append(Column1);
		builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column2));
		builder.Append(" = ");
		builder.Append(Column2);
		builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column3));
		builder.Append(" = ");
		builder.Append(Column3);
		builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column4));
		builder.Append(" = ");
		builder.Append(Column4);
		builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column5));
		builder.Append(" = ");
		builder.Append(Column5);
		builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column8));
		builder.Append(" = ");
		builder.Append(Column8);
		return true;
	}

	/// <summary>
	/// Each step multiplies the running hash by the same constant and adds the next slot's hash,
	/// and a null slot adds 0. Slot order therefore changes the result and has to match the order
	/// used in Equals.
	/// </summary>
	public override int GetHashCode() => (((((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column1)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column2)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column3)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column4)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column5)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column8);

	/// <summary>
	/// other's slots are read only after base.Equals(other) succeeds, so a null other has to be
	/// rejected by that base check.
	/// </summary>
	public virtual bool Equals(Custom6AreaView? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<CustomColumnView?>.Default.Equals(Column1, other.Column1) && EqualityComparer<CustomColumnView?>.Default.Equals(Column2, other.Column2) && EqualityComparer<CustomColumnView?>.Default.Equals(Column3, other.Column3) && EqualityComparer<CustomColumnView?>.Default.Equals(Column4, other.Column4) && EqualityComparer<CustomColumnView?>.Default.Equals(Column5, other.Column5) && EqualityComparer<CustomColumnView?>.Default.Equals(Column8, other.Column8);

	/// <summary>
	/// Copies every slot for `with` expressions. A new slot must be added here and in GetColumns,
	/// PrintMembers, GetHashCode and Equals, or copies and comparisons will drop it.
	/// </summary>
	[SetsRequiredMembers]
	protected Custom6AreaView(Custom6AreaView original) : base(original)
	{
		Column1 = original.Column1;
		Column2 = original.Column2;
		Column3 = original.Column3;
		Column4 = original.Column4;
		Column5 = original.Column5;
		Column8 = original.Column8;
	}

	public Custom6AreaView()
	{
	}
}
