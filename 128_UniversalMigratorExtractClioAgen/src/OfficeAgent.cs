using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

using Json = UserAccountJson;


// ============================================================================
// OfficeAgent - single synthetic packet for the Clio default office,
// built from the authenticated account.
// ============================================================================
internal class OfficeAgent
	: Agent<Json, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }


	// ------------------------------------------------------------------------
	// Agent processing:


	protected override async IAsyncEnumerable<object> ConvertItemAsync(Json Input, QueryExtractorInputContext InputContext, CYNOVIA.Clio.Caching.CachedApiClient ApiClient)
	{

		// Now transform it to our packet "office" type:

		if (FlagOptions.IsEnabled(Include_Office))
		{
			// The account id becomes the office id, so each account yields exactly one office.
			var Id = $"{Input.Id}";

			var Output = new Frame<OfficePacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Name ?? Res.Untitled(),
				},
				Source =
				{
					// Original content:
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			};

			yield return Output.WithMeta(Input).Create();
		}
	}


	protected override async IAsyncEnumerable<Json> GetItemsAsync(CancellationToken Token)
	{
		// One packet for the authenticated account's office.
		var Account = ApiClients.DefaultUser?.Account;
		// Without a signed-in account there are no items, so no office packet is produced.
		if (Account is not null)
			yield return Account;
	}
}
