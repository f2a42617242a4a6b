/*
 * Reads trust account balances from the default API client and turns each one into a GL activity
 * packet frame tied to its matter or contact. GetItemsAsync supplies the items, dropping repeats.
 * ConvertItemAsync picks the parent from the account level. It emits a frame only when that parent
 * type's include flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class TrustBalanceAgent : Agent<TrustAccountJson, Include_Any>

{

	public required Include_ContactTrustAccountBalance Include_ContactTrustAccountBalance { protected get; init; }

	public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustAccountJson Input, QueryExtractorInputContext InputContext)
	{
		// Matter-level balances attach to the matter id; every other level falls back to the
		// client id as a contact parent.
		var (parentId, packetType) = Input.AccountLevel == CollectionJsonAccountLevel.MatterTrustBalance
			? (FirmCentralHelpers.SafeFirmCentralId(Input.MatterId), MigrationDbContextTables.MatterPacket)
			: (FirmCentralHelpers.SafeFirmCentralId(Input.ClientId), MigrationDbContextTables.ContactPacket);

		// A disabled flag swaps its table for Placeholders.Any, so a packet type is matched only
		// while its include flag is on.
		if (new[] { FlagOptions.IsEnabled(Include_ContactTrustAccountBalance) ? MigrationDbContextTables.ContactPacket : Placeholders.Any,
				FlagOptions.IsEnabled(Include_MatterTrustAccountBalance) ? MigrationDbContextTables.MatterPacket : Placeholders.Any }.Contains(packetType))

			yield return new Frame<GlActivityPacket>()
			{
				Original =
				{
					Id = Input.Id ?? Placeholders.Any,
					Description = Input.Description ?? Placeholders.Any,
					Amount = Input.Balance ?? 0m,
					Parent = PolymorphicIds.From(parentId, packetType),
					GlBankAccount = { Id = Input.ClientAccountTypeId ?? Placeholders.Any }
				},
				Source = { Content = Serialize(Input) },
			}.Create();
	}

	protected override async IAsyncEnumerable<TrustAccountJson> GetItemsAsync(CancellationToken Token)
	{
		var client = ApiClients.DefaultClient;
		// Without a default client the sequence stays empty.
		if (client is not null)
		{
			var response = await client.TrustAccounts.ListAsync().DefaultAwait();

			// A null response or collection yields nothing, and Distinct drops repeated items.
			foreach (var item in response?.Collection.EmptyIfNull().Distinct() ?? [])
			{
				yield return item;
			}
		}
	}
}
