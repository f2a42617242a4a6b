/*
 * Turns each unbilled time activity row into output objects: the converted activity itself and,
 * under a separate flag, the activity tags related to it through the time activity packet table.
 */
namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.ComplexDataProcessors;
using UniversalMigrator.Extract.Tabs3Billing.Enumerations;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

internal class ActivityTimeAgent_Unbilled
: ActivityTimeAgent_Abstract<ActivityTime_Unbilled, Include_Any>
{
	public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

	/// <summary>
	/// The agent runs only if the base check passes and the base check made without the related-tag
	/// flag also passes.
	/// </summary>
	protected override Boolean IsEnabled()
		=> base.IsEnabled()
		&& base.IsEnabledWithout([Include_ActivityTagRelatedTimeActivity])
		;

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(
		ActivityTime_Unbilled Input,
		QueryExtractorInputContext InputContext)
	{
		// The two flags are tested independently, so one input can yield both kinds of output,
		// either one, or nothing.
		if (FlagOptions.IsEnabled(Include_TimeActivity_Unbilled, expected: false))
			yield return ConvertItem(Input, InputContext);

		if (FlagOptions.IsEnabled(Include_ActivityTagRelatedTimeActivity, expected: false))
		{
			// The tag lookup matches tags to this activity by this id.
			String Id = GetTimeActivityId(Input);

			foreach (var ActivityTag in GetRelatedActivityTags(
				Input,
				Id: Id,
				MigrationDbContextTables.TimeActivityPacket,
				ActivityTags: this.ActivityTags))
				yield return ActivityTag;
		}
	}
}
