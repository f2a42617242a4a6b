/*
 * Creates a Clio bank account for a general-ledger bank account packet, or reuses an existing
 * account with the same name and type. It acts only when the frame has no result id; otherwise, or
 * without a default API client, it returns null. The lookup reads every page of bank accounts
 * before filtering, so the match covers the whole account list.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Clio.Agents
{
	class FinancialAccountAgent :
		Agent<
		GlBankAccountPacket,
		BankAccountJson,
		Include_GlBankAccount>
	{
		protected override int Maximum_Concurrent_Groups()
		=> AgentConcurrency.None;

		protected override async Task<BankAccountJson?> InjectItemAsync(Frame<GlBankAccountPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			BankAccountJson ret = null;
			var ApiClient = ApiClients.DefaultClient;

			if(ApiClient is not null && Input.Result.Id.IsBlank())
			{
				string Name = Input.Final.Subject_Computed();

				// The packet's reference code becomes the account number on a newly created
				// account.
				string Number = Input.Final.ReferenceCode;

				// Kinds other than Operating and Trust map to Unknown; the assertion that follows
				// checks Kind against those two.
				var Type =
					Input.Final.Kind switch
					{
						GlBankAccountPacketKinds.Operating => BankAccountType.Operating,
						GlBankAccountPacketKinds.Trust => BankAccountType.Trust,
						_ => BankAccountType.Unknown,
					};

				StorageAccess.AssertIfInvalid(Input, x => x.Final.Kind, x => x.Final.Kind, [GlBankAccountPacketKinds.Operating, GlBankAccountPacketKinds.Trust]);

				//	Sample: API?Examples:BankAccounts?1948b1de-1072-4eb4-91b6-19d1d824b60e
				if(ret is null)
					ret = (await ApiClient.BankAccounts.AdaptiveSearch
					.AsPages()
					.EnumerateItemsAsync()
					.ToListAsync())
					.Where(x => x.Name.AsText().Equals(Name) && x.Type == Type)
					.FirstOrDefault();

				//	Sample: API?Examples:BankAccounts?bb28cadf-8f21-4b52-af5a-a8eb67feed59
				if(ret is null)
					ret = await ApiClient.BankAccounts.AddItem.ByData(
						new BankAccountRequest
						{
							Name = Name,
							Account_Number = Number,
							Type = Type,
							Currency = "USD",
						}).InvokeAsync(CancellationToken.None);
			}

			return ret;
		}
	}
}
