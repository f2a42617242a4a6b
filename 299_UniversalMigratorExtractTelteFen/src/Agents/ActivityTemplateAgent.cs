using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

/// <summary>
/// Converts one legacy activity template into a time activity template, only when templates are
/// enabled.
/// </summary>
internal class ActivityTemplateAgent : Agent<ActivityTemplate, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		if (Include_TimeActivityTemplate.IsEnabled())
			yield return new Frame<TimeActivityTemplatePacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					Subject = Input.Subject,
				}
			}.CreateIfValid();
	}
}
