/*
 * Turns each bank account from the account cache into at most one GL bank account frame.
 * GetItemsAsync hands the cache over as the item stream, and ConvertItemAsync maps each account in
 * turn. When the GL bank account include is off, ConvertItemAsync yields nothing, so accounts are
 * read but produce no output.
 */
namespace UniversalMigrator.Extract.Clio.Agents;

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;

using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

using Framework;

#pragma warning disable IDE0001, IDE0005, IDE0007
	using static UniversalMigrator.Agents.FlagOptions;
	using static UniversalMigrator.Agents.PacketEngineOption;
	using static AgentHelpers;
	using static Storage.MigrationDbContextTables;
#pragma warning restore IDE0001, IDE0005, IDE0007

internal class BankAccountAgent : Agent<BankAccountJson, Include_Any>
{
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
	public required BankAccountApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		BankAccountJson Input,
		QueryExtractorInputContext InputContext,
		CachedApiClient ApiClient
	)
	{
		// String interpolation turns the account Id into the string key that the frame uses as its
		// Id.
		var id = $"{Input.Id}";

		if (Include_GlBankAccount.IsEnabled())
		{
			// Operating and Trust keep their own kinds. Every other type, including any value not
			// listed here, becomes Checking.
			var kind = Input.Type switch
			{
				BankAccountType.Operating => GlBankAccountPacketKinds.Operating,
				BankAccountType.Trust => GlBankAccountPacketKinds.Trust,
				_ => GlBankAccountPacketKinds.Checking,
			};

			// When the account number or name is null, ReferenceCode and Subject fall back to the
			// Checking kind constant. Source keeps the serialized account and its view URL.
			yield return FrameExtensions.Create(AgentHelpers.WithMeta(new Frame<GlBankAccountPacket>
			{
				Original = {
				Id = id,
				Kind = kind,
				ReferenceCode = Input.Account_Number ?? GlBankAccountPacketKinds.Checking,
				Subject = Input.Name ?? GlBankAccountPacketKinds.Checking,
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}, Input));
		}
	}

	protected override IAsyncEnumerable<BankAccountJson> GetItemsAsync(System.Threading.CancellationToken Token)
	{
		// The cache itself serves as the async sequence of accounts, so no separate fetch happens
		// here.
		var result = Cache;

		return result;
	}
}
