/*
 * Holds up to eight optional column views for an international-address area and returns the ones
 * that are set, in slot order.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record InternationalAddressAreaView : AreaView<InternationalAddressAreaSchema>
{
	public CustomColumnView? Column1 { get; init; }

	public CustomColumnView? Column2 { get; init; }

	public CustomColumnView? Column3 { get; init; }

	public CustomColumnView? Column4 { get; init; }

	public CustomColumnView? Column5 { get; init; }

	public CustomColumnView? Column6 { get; init; }

	public CustomColumnView? Column7 { get; init; }

	public CustomColumnView? Column8 { get; init; }

	public override IEnumerable<CustomColumnView> GetColumns()
	{
		// Slots are listed Column1 to Column8 so order is kept; unset slots are dropped, and an
		// area with none set yields an empty array.
		return new[]
		       {
			       Column1, Column2, Column3, Column4, Column5, Column6, Column7, Column8
		       }.WhereIsNotNull()
		        .ToArray();
	}
}
