/*
 * Converts billed time entries into a time activity frame and, when enabled, into frames that
 * relate activity tags to that activity. Each kind of output is gated by its own include.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

internal class ActivityTimeAgent_Billed : ActivityTimeAgent_Abstract<ActivityTime_Billed, Include_Any>
{
	public required Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }

	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

	protected override bool IsEnabled()
	{
		// Requires both the base check and the base check made without the tag-related include.
		return base.IsEnabled()
				&& base.IsEnabledWithout([ Include_ActivityTagRelatedTimeActivity ]);
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTime_Billed Input, QueryExtractorInputContext InputContext)
	{
		if (this.Include_TimeActivity_Billed.IsEnabled())
		{
			yield return this.ConvertItem(Input, InputContext);
		}

		if (this.Include_ActivityTagRelatedTimeActivity.IsEnabled())
		{
			// Recomputes the id the time activity frame uses, so the tag frames point at that
			// activity even when the time activity itself is not emitted.
			string Id = GetTimeActivityId(Input);

			foreach (Frame<ActivityTagRelatedEntityPacket> ActivityTagRelatedEntityFrame
					in GetRelatedActivityTags(Input, Id, MigrationDbContextTables.TimeActivityPacket, this.ActivityTags))
			{
				yield return ActivityTagRelatedEntityFrame;
			}
		}
	}
}
