/*
 * Area view over a Custom8AreaSchema with eight optional column slots: Column1 to Column6, Column8
 * and Column9. GetColumns turns the set slots into a dense list in slot order. Text form, hash and
 * equality each extend the AreaView base with the eight slots in that same order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record Custom8AreaView : AreaView<Custom8AreaSchema>,
	IEquatable<Custom8AreaView>
{
	/// <summary>
	/// Each slot may be null. A null slot is skipped by GetColumns but still compared and hashed,
	/// as null.
	/// </summary>
	public CustomColumnView? Column1 { get; init; }

	public CustomColumnView? Column2 { get; init; }

	public CustomColumnView? Column3 { get; init; }

	public CustomColumnView? Column4 { get; init; }

	public CustomColumnView? Column5 { get; init; }

	public CustomColumnView? Column6 { get; init; }

	public CustomColumnView? Column8 { get; init; }

	public CustomColumnView? Column9 { get; init; }

	/// <summary>
	/// Keeps slot order and drops nulls. With Column1, Column6 and Column9 set the result is
	/// [Column1, Column6, Column9]; with none set it is an empty array.
	/// </summary>
	public override IEnumerable<CustomColumnView> GetColumns() => new CustomColumnView?[] { Column1, Column2, Column3, Column4, Column5, Column6, Column8, Column9 }.WhereIsNotNull().ToArray();

	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(Custom8AreaView));
		Builder.Append(" { ");
		// PrintMembers always returns true here, so a space always precedes the closing brace.
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// A comma is added only when the base wrote members before this list.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		// nameof yields only the member name, so these labels read Column1, Column2 and so on
		// whichever record the nameof refers to.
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
		builder.Append(nameof(Custom8AreaView.Column6));
		builder.Append(" = ");
		builder.Append(Column6);
		builder.Append(", ");
		builder.Append(nameof(Custom6AreaView.Column8));
		builder.Append(" = ");
		builder.Append(Column8);
		builder.Append(", ");
		builder.Append(nameof(Custom8AreaView.Column9));
		builder.Append(" = ");
		builder.Append(Column9);
		return true;
	}

	/// <summary>
	/// Starts from the base hash and then, for each of the eight slots in order, multiplies by the
	/// constant and adds that slot's hash, with null adding 0. The member order here must stay the
	/// same as in Equals.
	/// </summary>
	public override int GetHashCode() => (((((((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column1)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column2)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column3)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column4)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column5)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column6)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column8)) * -1521134295 + EqualityComparer<CustomColumnView?>.Default.GetHashCode(Column9);

	/// <summary>
	/// Slots of other are read only after base.Equals(other) holds, so a null other has to stop at
	/// that base check.
	/// </summary>
	public virtual bool Equals(Custom8AreaView? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<CustomColumnView?>.Default.Equals(Column1, other.Column1) && EqualityComparer<CustomColumnView?>.Default.Equals(Column2, other.Column2) && EqualityComparer<CustomColumnView?>.Default.Equals(Column3, other.Column3) && EqualityComparer<CustomColumnView?>.Default.Equals(Column4, other.Column4) && EqualityComparer<CustomColumnView?>.Default.Equals(Column5, other.Column5) && EqualityComparer<CustomColumnView?>.Default.Equals(Column6, other.Column6) && EqualityComparer<CustomColumnView?>.Default.Equals(Column8, other.Column8) && EqualityComparer<CustomColumnView?>.Default.Equals(Column9, other.Column9);

	/// <summary>
	/// Copy constructor for `with` expressions. A slot added to the record must also be copied here
	/// and included in GetColumns, PrintMembers, GetHashCode and Equals.
	/// </summary>
	[SetsRequiredMembers]
	protected Custom8AreaView(Custom8AreaView original) : base(original)
	{
		Column1 = original.Column1;
		Column2 = original.Column2;
		Column3 = original.Column3;
		Column4 = original.Column4;
		Column5 = original.Column5;
		Column6 = original.Column6;
		Column8 = original.Column8;
		Column9 = original.Column9;
	}

	public Custom8AreaView()
	{
	}
}
