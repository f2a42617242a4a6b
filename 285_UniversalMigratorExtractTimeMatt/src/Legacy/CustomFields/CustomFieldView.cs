/*
 * Groups a custom field layout, named by Code and RecordType, into up to four tab slots: a header
 * and tabs 1 to 3. Create is registered as the collection builder, so a collection expression of
 * TabView values fills the slots by each tab's schema number. GetTabs and the enumerator read the
 * slots back in a fixed order. Text form, hash and equality cover the code, the record type and
 * all four slots.
 */
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

#pragma warning disable CA1067

/// <summary>
/// The attribute makes a collection expression such as [a, b] of TabView values call Create.
/// GetEnumerator supplies the TabView element type this needs.
/// </summary>
[System.Runtime.CompilerServices.CollectionBuilder(typeof(CustomFieldView), nameof(CustomFieldView.Create))]
internal record CustomFieldView : DisplayRecord, IHasId<string>
{
	/// <summary>
	/// A view written as a list of its tabs (<c>[]</c> is the empty view with no code): each tab takes
	/// the place its schema's tab number gives, 0 the header and 1 to 3 the tabs; a later tab of the
	/// same number replaces an earlier one.
	/// </summary>
	public static CustomFieldView Create(ReadOnlySpan<TabView> Tabs)
	{
		// Starts from a view whose Code and RecordType are empty. They stay empty unless set
		// afterwards with a `with` expression.
		var Output = new CustomFieldView();
		foreach (var Tab in Tabs)
		{
			// Each tab yields a new copy with one slot replaced. Tabs numbered 2, 0, 2 leave
			// Header as the second tab and Tab02 as the third, with Tab01 and Tab03 null. A number
			// such as 4 throws, naming Tabs and carrying the number.
			Output = Tab.Schema.TabNumber switch
			{
				0 => Output with { Header = Tab },
				1 => Output with { Tab01 = Tab },
				2 => Output with { Tab02 = Tab },
				3 => Output with { Tab03 = Tab },
				_ => throw new ArgumentOutOfRangeException(nameof(Tabs), Tab.Schema.TabNumber, null),
			};
		}
		return Output;
	}

	/// <summary>
	/// The tabs in the order of <see cref="GetTabs"/>.
	/// </summary>
	public IEnumerator<TabView> GetEnumerator() => GetTabs().GetEnumerator();

	/// <summary>
	/// Defaults to empty rather than null, and is the only source of the IHasId id.
	/// </summary>
	public string Code { get; init; } = string.Empty;

	public string RecordType { get; init; } = string.Empty;

	/// <summary>
	/// Implemented explicitly, so the id is reachable only through the IHasId interface.
	/// </summary>
	string IHasId<string>.Id => Code;

	public TabView? Header { get; init; }

	public TabView? Tab01 { get; init; }

	public TabView? Tab02 { get; init; }

	public TabView? Tab03 { get; init; }

	/// <summary>
	/// Returns the set slots as an array in Header, Tab01, Tab02, Tab03 order. An empty view
	/// returns no tabs.
	/// </summary>
	public IEnumerable<TabView> GetTabs() => new TabView?[] { Header, Tab01, Tab02, Tab03 }.WhereIsNotNull().ToArray();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Code).Type.Add(RecordType);

	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(CustomFieldView));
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
		builder.Append(nameof(CustomFieldView.Code));
		builder.Append(" = ");
		builder.Append(Code);
		builder.Append(", ");
		builder.Append(nameof(CustomFieldView.RecordType));
		builder.Append(" = ");
		builder.Append(RecordType);
		builder.Append(", ");
		builder.Append(nameof(CustomFieldView.Header));
		builder.Append(" = ");
		builder.Append(Header);
		builder.Append(", ");
		builder.Append(nameof(CustomFieldView.Tab01));
		builder.Append(" = ");
		builder.Append(Tab01);
		builder.Append(", ");
		builder.Append(nameof(CustomFieldView.Tab02));
		builder.Append(" = ");
		builder.Append(Tab02);
		builder.Append(", ");
		builder.Append(nameof(CustomFieldView.Tab03));
		builder.Append(" = ");
		builder.Append(Tab03);
		return true;
	}

	/// <summary>
	/// Hashes Code, RecordType and the four slots in the same order Equals compares them. A null
	/// slot adds 0.
	/// </summary>
	public override int GetHashCode() => (((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Code)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(RecordType)) * -1521134295 + EqualityComparer<TabView?>.Default.GetHashCode(Header)) * -1521134295 + EqualityComparer<TabView?>.Default.GetHashCode(Tab01)) * -1521134295 + EqualityComparer<TabView?>.Default.GetHashCode(Tab02)) * -1521134295 + EqualityComparer<TabView?>.Default.GetHashCode(Tab03);

	/// <summary>
	/// Code and RecordType are compared with the default string comparer, which is ordinal, so
	/// codes that differ only in case are unequal.
	/// </summary>
	public virtual bool Equals(CustomFieldView? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(this.Code, other.Code) && EqualityComparer<string?>.Default.Equals(this.RecordType, other.RecordType) && EqualityComparer<TabView?>.Default.Equals(Header, other.Header) && EqualityComparer<TabView?>.Default.Equals(Tab01, other.Tab01) && EqualityComparer<TabView?>.Default.Equals(Tab02, other.Tab02) && EqualityComparer<TabView?>.Default.Equals(Tab03, other.Tab03);
}
