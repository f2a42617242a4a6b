/*
 * Streams offices from the injected query and, while the office include flag is enabled, emits one
 * office record per item with its status, id, name, creator and last-update time, plus a
 * serialized copy of the input and a view URL as source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class OfficeAgent : Agent<OfficeJson, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }
	public required OfficeQuery Cache { protected get; init; }
	public required GroupUserCache_ByName UserApiCache_ByName { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		OfficeJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context
		)
	{
		string Id = GetOfficeId(Input.Id);
		// Unless IsEnabled returns true, the item yields nothing.
		if (FlagOptions.IsEnabled(Include_Office, false))
		{
			Frame<Storage.OfficePacket> Area = new();
			Area.Original.Status = GetStatus(Input.Status);
			Area.Original.Id = Id;
			Area.Original.Subject = Input.Name ?? null!;
			// The creator name is turned into a user id through the name-keyed cache.
			Area.Original.Created.By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy, UserApiCache_ByName));
			Area.Original.Updated.At = Input.LastUpdated;
			Area.Source.Content = SerializeToString(Input);
			Area.Source.View_Url = GetViewUrl(Input);
			yield return Area.Create();
		}
	}

	protected override IAsyncEnumerable<OfficeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
