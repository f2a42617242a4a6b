/*
 * Describes a list area that never contributes custom column views to GetColumns.
 */
#nullable enable

using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record ListAreaView : AreaView<ListAreaSchema>
{
	public override IEnumerable<CustomColumnView> GetColumns()
	{
		return Array.Empty<CustomColumnView>();
	}
}
