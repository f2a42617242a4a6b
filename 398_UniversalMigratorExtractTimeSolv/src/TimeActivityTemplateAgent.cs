/*
 * Maps each task code record into a time activity template packet when its include flag is on. The
 * code's Description becomes the packet Subject and its Narrative becomes the packet Description.
 * IsActive chooses between Active and Inactive status. The records come straight from the injected
 * query.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class TimeActivityTemplateAgent : Agent<TaskCodeJson, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	public required TaskCodeApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskCodeJson Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";
		if (FlagOptions.IsEnabled(this.Include_TimeActivityTemplate))
		{
			Frame<TimeActivityTemplatePacket> value = new()
			{
				Original =
				{
					Status = (Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive),
					Id = id,
					ReferenceCode = Input.Code.Coalesce(),
					Subject = Input.Description.Coalesce(),
					Description = Input.Narrative.Coalesce()
				},
				Source = { Content = Serialize(Input) }
			};
			// Metadata from the source record is attached before the frame is created.
			Frame<TimeActivityTemplatePacket> resource = value.WithMeta(Input).Create();
			yield return resource;
		}
	}

	protected override IAsyncEnumerable<TaskCodeJson> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
