/*
 * Groups up to four tab schemas, a header and three numbered tabs, and exposes them as one
 * sequence. GetColumns builds on GetTabs to flatten the columns of every present tab into a single
 * stream. ToString and PrintMembers print all four tabs, nulls included, in record style after the
 * base members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record CustomFieldSchema : DisplayRecord, IHasColumns
{
	public TabSchema? Header { get; init; }
	public required TabSchema? Tab01 { get; init; }
	public TabSchema? Tab02 { get; init; }
	public TabSchema? Tab03 { get; init; }

	/// <summary>
	/// Yields the present tabs in the fixed order Header, Tab01, Tab02, Tab03, skipping nulls. For
	/// example, with only Tab01 and Tab03 set, two tabs come back. ToArray takes the snapshot at
	/// call time.
	/// </summary>
	public IEnumerable<TabSchema> GetTabs()
		=> new TabSchema?[]
			{
				Header,
				Tab01,
				Tab02,
				Tab03
			}
			.WhereIsNotNull()
			.ToArray();

	/// <summary>
	/// Columns come out tab by tab, in GetTabs order.
	/// </summary>
	public IEnumerable<CustomColumnSchema> GetColumns()
		=> GetTabs()
			.SelectMany(x => x.GetColumns());

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(CustomFieldSchema));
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

		builder.Append(nameof(Header));
		builder.Append(" = ");
		builder.Append(Header);

		builder.Append(", ");
		builder.Append(nameof(Tab01));
		builder.Append(" = ");
		builder.Append(Tab01);

		builder.Append(", ");
		builder.Append(nameof(Tab02));
		builder.Append(" = ");
		builder.Append(Tab02);

		builder.Append(", ");
		builder.Append(nameof(Tab03));
		builder.Append(" = ");
		builder.Append(Tab03);

		return true;
	}
}
