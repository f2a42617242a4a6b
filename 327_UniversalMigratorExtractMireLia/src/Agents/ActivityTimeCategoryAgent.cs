/*
 * Turns each legacy activity time category into a time activity template packet carrying its id
 * and reference code; any other record yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class ActivityTimeCategoryAgent : Agent<ActivityTimeCategory, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTimeCategory Input, QueryExtractorInputContext InputContext)
	{
		string? id = Input.Id;
		// Both the include switch and a non-empty reference code are required; if either fails,
		// the record produces no packet.
		if (Include_TimeActivityTemplate.IsEnabled() && Input.ReferenceCode.IsNotNullOrEmpty())
			yield return Make<TimeActivityTemplatePacket>(Original =>
			{
				Original.Id = id;
				Original.ReferenceCode = Input.ReferenceCode;
			});
	}
}
