/*
 * Turns each time activity template into a packet holding its id as a string and its subject. The
 * packet is emitted only when the template include switch is enabled; otherwise nothing is yielded
 * for that template.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class TimeActivityTemplateAgent : Agent<TimeActivityTemplate, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(TimeActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		var timeActivityTemplate_Id = $"{Input.Id}";

		if (Include_TimeActivityTemplate.IsEnabled())
		{
			yield return new Frame<TimeActivityTemplatePacket>
			{
				Original =
				{
					Id = timeActivityTemplate_Id,
					Subject = Input.Subject,
				},
			}
			.Create();
		}
	}
}
