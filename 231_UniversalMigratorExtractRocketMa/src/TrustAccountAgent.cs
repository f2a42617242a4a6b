/*
 * Turns each trust account from the cached query into a trust-kind bank account frame. When
 * activity is enabled, it also fetches that account's ledger lines through the default API client
 * and yields one activity frame per line. Each activity frame points back to the account through
 * GlBankAccount.Id. Its parent is the contact of the response's client, or String_.Unknown in both
 * parts when no contact is found.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents;

using Preface;
using global::UniversalMigrator.Connectivity.RocketMatter;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Storage;

internal class TrustAccountAgent
	: Agent<TrustAccountJson, Include_Any>
{
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
	public required Include_GlActivity Include_GlActivity { protected get; init; }

	public required Common.RocketMatter.Agents.ClientApiCache Clients { protected get; init; }
	public required Common.RocketMatter.Agents.TrustAccountApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustAccountJson Input, AgentContext InputContext)
	{
		string Id = $"{Input.Id}";

		if(Include_GlBankAccount.IsEnabled(false))
		{
			yield return new Frame<GlBankAccountPacket>
			{
				Original =
				{
					Id = Id,
					Kind = GlBankAccountPacketKinds.Trust,
					Subject = Input.AccountName ?? String_.Unknown,
					Description = Input.Description ?? String_.Unknown
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.Create();
		} 

		if(Include_GlActivity.IsEnabled(false))
		{
			// Don't bother processing if there is no default API client.
			if(ApiClients.DefaultClient is ApiClient ApiClient)
			{
				// The request goes through Concurrent_Http_Requests; a null response or a null
				// TrustAccounts list yields no activity frames.
				TrustAccountResponseJson? response = await Concurrent_Http_Requests.InvokeAsync<TrustAccountResponseJson>(() => ApiClient.TrustAccount.GetAsync(Input.Id, null, default)).DefaultAwait();

				foreach(TrustAccountJson item in (response?.TrustAccounts).EmptyIfNull())
				{
					string parentId = String_.Unknown;
					string parentType = String_.Unknown;

					// The lookup uses the response-level client detail, so every ledger line from
					// one response gets the same parent.
					if(Clients.ById.TryGetValue(response?.ClientTrustAccountDetail?.ClientId)?.ContactId is long contactId)
					{
						parentId = $"{contactId}";
						parentType = MigrationDbContextTables.ContactPacket;
					}

					// A missing credit or debit counts as zero, e.g. Credit 100 and Debit null
					// give 100, Credit null and Debit 40 give -40.
					decimal amount = item.Credit.GetValueOrDefault() - item.Debit.GetValueOrDefault();

					yield return new Frame<GlActivityPacket>
					{
						Original =
						{
							Id = $"{item.LedgerId}",
							Description = item.Description ?? String_.Unknown,
							Date = item.Date,
							Amount = amount,
							Parent = PolymorphicIds.From(parentId, parentType),
							GlBankAccount = { Id = Id }
						}
					}.Create();
				}
			}
		}
	}

	protected override IAsyncEnumerable<TrustAccountJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
