/*
 * Maps each TimeSolv trust bank account from a cached API query into a general-ledger bank account
 * packet. The base agent enumerates GetItemsAsync and hands each account to ConvertItemAsync,
 * which yields one frame only while the GL bank account include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class FinancialAccountAgent :
	Agent<TrustBankAccountJson, Include_Any>
{
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	public required TrustBankAccountApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustBankAccountJson Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		if (Include_GlBankAccount.IsEnabled())
		{
			// Status follows the account's IsActive flag, and the account name and description
			// become subject and description.
			yield return new Frame<GlBankAccountPacket>
			{
				Original =
				{
					Status = GetPacketStatus(Input.IsActive),
					Id = Id,
					Subject = Input.AccountName.Coalesce(),
					Description = Input.AccountDescription.Coalesce()
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<TrustBankAccountJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
