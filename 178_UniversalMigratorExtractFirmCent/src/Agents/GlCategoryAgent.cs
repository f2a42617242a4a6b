/*
 * Turns each general ledger account from the cache into one GlCategoryPacket frame, or into
 * nothing when the GlCategory include is disabled. The frame holds the account's active or
 * inactive status, id, type, number and name, plus the serialized account as source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.GeneralLedgerAccounts;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class GlCategoryAgent : Agent<
	GeneralLedgerAccountJson,
	Include_Any
>
{
	public required Include_GlCategory Include_GlCategory { protected get; init; }
	public required GeneralLedgerAccountApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		GeneralLedgerAccountJson Input,
		QueryExtractorInputContext InputContext
	)
	{
		// The id is checked before the include test, so this check runs even when category output
		// is disabled.
		string id = Input.Id.FailIfUnassigned();

		if (Include_GlCategory.IsEnabled())
		{
			yield return new Frame<GlCategoryPacket>()
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
					Id = id,
					Kind = Input.AccountType.Coalesce(),
					ReferenceCode = Input.AccountNumber.Coalesce(),
					Subject = Input.Name.Coalesce()
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<GeneralLedgerAccountJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
