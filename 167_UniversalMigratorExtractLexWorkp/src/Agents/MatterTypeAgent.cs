/*
 * Turns each matter type read from the injected query into a practice-area record, but only while
 * the practice-area include flag is enabled. GetItemsAsync streams items straight from that query;
 * ConvertItemAsync copies status, id, name and update time into the frame, keeps a serialized copy
 * of the input as source content, and resolves the creator's name to a user id through the
 * name-keyed user cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class MatterTypeAgent : Agent<MatterTypeJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required MatterTypeQuery Cache { protected get; init; }
	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterTypeJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context
		)
	{
		string Id = GetMatterTypeId(Input.Id);
		// Unless IsEnabled returns true, the item yields nothing.
		if (FlagOptions.IsEnabled(Include_PracticeArea, false))
		{
			Frame<Storage.PracticeAreaPacket> PracticeArea = new();
			PracticeArea.Original.Status = GetStatus(Input.Status);
			PracticeArea.Original.Id = Id;
			PracticeArea.Original.Subject = Input.Name ?? null!;
			// The input carries the creator only as a name, so it is looked up in the name-keyed
			// cache.
			PracticeArea.Original.Created.By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy, UserApiCache_ByName));
			PracticeArea.Original.Updated.At = Input.LastUpdated;
			PracticeArea.Source.Content = SerializeToString(Input);
			PracticeArea.Source.View_Url = GetViewUrl(Input);
			yield return PracticeArea.Create();
		}
	}

	protected override IAsyncEnumerable<MatterTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
