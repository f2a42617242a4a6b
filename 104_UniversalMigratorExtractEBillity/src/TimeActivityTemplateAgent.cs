/*
 * Converts activity CSV rows into time-activity template packets, one per row, but only while the
 * Include_TimeActivityTemplate switch is enabled. Rows come straight from the injected query.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;


class TimeActivityTemplateAgent
	: Agent<TimeActivityTemplateCsv, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	public required TimeActivityTemplateCsvQuery Cache { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityTemplateCsv Input, QueryExtractorInputContext InputContext)
	{
		// Activity_Id is the field TimeActivityAgent writes into each time activity's
		// TimeActivityTemplate id, which links the two packet kinds.
		var TimeActivityTemplateId = $"{Input.Activity_Id}";
		if (Include_TimeActivityTemplate.IsEnabled())
		{
			var TimeActivityTemplate = new Frame<TimeActivityTemplatePacket>
			{
				Original =
				{
					Id = TimeActivityTemplateId,
					Subject = Input.Name.Coalesce(),
					Description = Input.Description.Coalesce(),
					HourlyRate = Input.Rate.ZeroOrLessIsNull(),

					Created = { At = Input.InsertedDate },
					Updated = { At = Input.UpdatedDate },
				},

				Source = { Content = Serialize(Input) },
			}.Create();


			yield return TimeActivityTemplate;
		}
	}

	protected override IAsyncEnumerable<TimeActivityTemplateCsv> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
