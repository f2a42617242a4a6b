#nullable enable

using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// Holds up to nine optional column views for a local-address area and returns the ones that are
/// set, in slot order. Named accessors map fixed slots to address parts.
/// </summary>
internal record LocalAddressAreaView : AreaView<LocalAddressAreaSchema>
{
	public CustomColumnView? Column1 { get; init; }

	public CustomColumnView? Column2 { get; init; }

	public CustomColumnView? Column3 { get; init; }

	public CustomColumnView? Column4 { get; init; }

	public CustomColumnView? Column5 { get; init; }

	public CustomColumnView? Column6 { get; init; }

	public CustomColumnView? Column7 { get; init; }

	public CustomColumnView? Column8 { get; init; }

	public CustomColumnView? Column9 { get; init; }

	public override IEnumerable<CustomColumnView> GetColumns()
	{
		// Column1 and Column2 are returned here even though no named accessor maps them.
		return new[]
		       {
			       Column1, Column2, Column3, Column4, Column5, Column6, Column7, Column8, Column9
		       }.WhereIsNotNull()
		        .ToArray();
	}

	/// <summary>
	/// Each accessor returns its slot as is, or null when unset. Street1 through Fax map to Column3
	/// through Column9 in order, so each slot number runs two ahead.
	/// </summary>
	public CustomColumnView? Street1()
	{
		return Column3;
	}

	public CustomColumnView? Street2()
	{
		return Column4;
	}

	public CustomColumnView? City()
	{
		return Column5;
	}

	public CustomColumnView? Region()
	{
		return Column6;
	}

	public CustomColumnView? PostalCode()
	{
		return Column7;
	}

	public CustomColumnView? Phone()
	{
		return Column8;
	}

	public CustomColumnView? Fax()
	{
		return Column9;
	}
}
