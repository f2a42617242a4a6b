/*
 * Describes a memo area that never contributes custom column views to GetColumns.
 */
#nullable enable

using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record MemoAreaView : AreaView<MemoAreaSchema>
{
	public override IEnumerable<CustomColumnView> GetColumns()
	{
		return Array.Empty<CustomColumnView>();
	}
}
