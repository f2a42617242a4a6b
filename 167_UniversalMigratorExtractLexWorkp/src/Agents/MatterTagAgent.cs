using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// Emits one matter category per matter tag when the category flag is on, as
/// <see cref="ContactTagAgent"/> does for contact tags.
/// </summary>
/// <remarks>
/// Written for the engine, which names this agent; no file of the tree holds it.
/// </remarks>
internal class MatterTagAgent : Agent<MatterTagJson, Include_Any>
{
	public required Include_MatterCategory Include_MatterCategory { protected get; init; }

	public required MatterTagQuery Cache { protected get; init; }

	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTagJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		if (Include_MatterCategory.IsEnabled())
		{
			yield return new Frame<MatterCategoryPacket>
			{
				Original =
				{
					Status = GetStatus(Input.Status),
					Id = GetMatterTagId(Input.Id),
					Subject = Input.Name,
					Created = { By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy, UserApiCache_ByName)) },
					Updated = { At = Input.LastUpdated },
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<MatterTagJson> GetItemsAsync(CancellationToken Token) => Cache;
}
