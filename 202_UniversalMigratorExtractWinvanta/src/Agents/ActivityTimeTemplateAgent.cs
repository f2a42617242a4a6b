/*
 * Turns each legacy time template row into a template packet, but only while the template include
 * option is enabled. The row's two-part key becomes the packet id.
 */
using UniversalMigrator.Extract.Winvantage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Agents;

internal class ActivityTimeTemplateAgent : Agent<ActivityTimeTemplate, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTimeTemplate Input, QueryExtractorInputContext InputContext)
	{
		if (Include_TimeActivityTemplate.IsEnabled())
		{
			var Id = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2);
			// Category and Name both drop blank WIP values. Category lists type before subtype,
			// while Name lists subtype first.
			var Category = Frame.AggregateId(new[] { Input.WipType, Input.WipSubType }.WhereIsNotBlank());
			var Name = (new[] { Input.WipSubType, Input.WipType }.WhereIsNotBlank()).Coalesce();

			Frame<TimeActivityTemplatePacket> TimeActivityTemplate = new()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Name,
					Subject = Category

				},
			};

			yield return TimeActivityTemplate.Create();
		}
	}
}
