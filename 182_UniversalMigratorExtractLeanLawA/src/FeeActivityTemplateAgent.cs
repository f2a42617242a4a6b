/*
 * Streams fee activity templates from the injected query and maps each one into a template packet
 * frame whose subject is the record's label, keeping the serialized record as source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;
using Framework.Extensions;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class FeeActivityTemplateAgent : Agent<FeeActivityTemplateJson, Include_FeeActivityTemplate>
{
	public required Include_FeeActivityTemplate Include_FeeActivityTemplate
		{ protected get; init; }

	public required FeeActivityTemplateApiQuery Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (FeeActivityTemplateJson Input, QueryExtractorInputContext InputContext)
	{
		var SourceId = Input.Id ?? string.Empty;

		// The check ignores the record, so either every template is emitted or none is, depending
		// only on the filter's answer for the argument false.
		if(Include_FeeActivityTemplate.IsEnabled(false))
		{
			var Target = new Frame<FeeActivityTemplatePacket>
			{
				Original =
				{
					Id      = SourceId,
					Subject = Input.Label ?? string.Empty,
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.Create();

			yield return Target;
		}
	}

	protected override IAsyncEnumerable<FeeActivityTemplateJson> GetItemsAsync (CancellationToken Token) => Cache;
}
