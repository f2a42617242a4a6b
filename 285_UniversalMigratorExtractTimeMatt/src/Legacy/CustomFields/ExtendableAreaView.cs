/*
 * Area view over an ExtendableAreaSchema whose columns are held in an immutable array of any
 * length rather than in fixed slots. GetColumns drops null entries from that array. Text form,
 * hash and equality add the array to the AreaView base.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record ExtendableAreaView : AreaView<ExtendableAreaSchema>,
	IEquatable<ExtendableAreaView>
{
	/// <summary>
	/// Starts as the empty array, so GetColumns can enumerate it when no columns were given.
	/// </summary>
	public ImmutableArray<CustomColumnView> Columns { get; init; } = ImmutableArray<CustomColumnView>.Empty;

	/// <summary>
	/// Keeps array order, skips null entries and returns a new array, so later use does not depend
	/// on Columns.
	/// </summary>
	public override IEnumerable<CustomColumnView> GetColumns() => Columns.WhereIsNotNull().ToArray();

	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(ExtendableAreaView));
		Builder.Append(" { ");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append(nameof(ExtendableAreaView.Columns));
		builder.Append(" = ");
		builder.Append(Columns.ToString());
		return true;
	}

	/// <summary>
	/// An ImmutableArray hashes and compares by its underlying array instance. Two views holding
	/// the same columns in different arrays are therefore unequal.
	/// </summary>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<CustomColumnView>>.Default.GetHashCode(this.Columns);

	public virtual bool Equals(ExtendableAreaView? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<ImmutableArray<CustomColumnView>>.Default.Equals(Columns, other.Columns);

	[SetsRequiredMembers]
	protected ExtendableAreaView(ExtendableAreaView original) : base(original)
	{
		Columns = original.Columns;
	}

	public ExtendableAreaView()
	{
	}
}
