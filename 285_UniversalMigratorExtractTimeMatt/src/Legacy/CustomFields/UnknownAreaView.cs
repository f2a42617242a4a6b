/*
 * Holds up to nine optional column views for an area of unrecognised type, so its columns are
 * still carried along.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record UnknownAreaView : AreaView<UnknownAreaSchema>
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
		// All nine slots are listed in order, unset slots are dropped, and the result is an array
		// fixed at call time.
		return new[]
		       {
			       Column1, Column2, Column3, Column4, Column5, Column6, Column7, Column8, Column9
		       }.WhereIsNotNull()
		        .ToArray();
	}
}
