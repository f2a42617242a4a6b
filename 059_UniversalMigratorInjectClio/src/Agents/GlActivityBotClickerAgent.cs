/*
 * Sends one general-ledger activity entry to the remote system as a bank transaction. It creates
 * the transaction when no result id is recorded and updates it when the stored id parses to a
 * long. The matter, its client contact and the bank account are looked up from earlier migration
 * results, and a missing one throws. For negative amounts, a large temporary deposit is posted
 * first and deleted after the main request, whatever that request's outcome.
 */
using CYNOVIA.Clio;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using CachedApiClient = CYNOVIA.Clio.Caching.CachedApiClient;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class GlActivityBotClickerAgent
	: Agent<GlActivityPacket, BankTransactionJson, Include_GlActivity>
{
	public required Activate_Unofficial_Agents Activate_Unofficial_Agents
		{ protected get; init; }

	public required Map_Id_To_Result<ContactPacket, long> ContactResults
		{ protected get; init; }
	public required Map_Id_To_Result<MatterPacket, long> MatterResults
		{ protected get; init; }
	public required Map_Id_To_ClientContactId MatterClients
		{ protected get; init; }

	public required Map_Id_To_Result<GlBankAccountPacket, long> BankAccounts
		{ protected get; init; }

	/// <summary>
	/// The agent runs only when the base check passes and the unofficial-agents switch is also
	/// enabled.
	/// </summary>
	protected override bool IsEnabled()
	{
		return (base.IsEnabled()
			&& (Activate_Unofficial_Agents).IsEnabled());
	}

	protected override async Task<BankTransactionJson> InjectItemAsync(
		Frame<GlActivityPacket> Input,
		ConcurrentInjectorAgent9Context Context)
	{
		BankTransactionJson? Previous = null;

		RequireBotClicker();

		if (ApiClients.BestOrAny(Input)
			is CachedApiClient APIClient)
		{
			// The parent must be a matter packet, because the lookups below read the parent id as
			// a matter id.
			StorageAccess
				.AssertIfInvalid(
					Input,
					x => x.Final.Parent.Type,
					new[] { MigrationDbContextTables.MatterPacket });

			var MatterID
				= StorageAccess.GetOrThrow(
					Input,
					MatterResults,
					x => x.Final.Parent.Id);

			// The matter's source id gives its client's id, which is then mapped to the contact
			// created earlier; a miss at either step throws.
			var MatterClientID
				= MatterClients.Id_To_Value
				.GetOrThrow(
					Input.Final.Parent.Id,
					FrameExceptions.MissingMatter);

			var ContactID
				= ContactResults.Id_To_Value
				.GetIfPresentOrThrow(
					MatterClientID,
					FrameExceptions.MissingContact);

			var BankAccountID
				= StorageAccess.GetOrThrow(
					Input,
					BankAccounts,
					x => x.Final.GlBankAccount.Id);

			var Amount
				= Input.Final.Amount;

			Exception? Deferred = null;
			BankTransactionJson? Transaction = null;

			// The deposit of 999999999 is dated at the minimum unknown date. If posting it fails,
			// the error is only logged, and because Transaction stays null, no delete is attempted
			// later.
			if (Amount < 0)
			{
				Context.Logger.Information("We should eventually support deposits in reverse");

				try
				{
					Transaction = await APIClient.BankTransactions
						.WithoutCaching
						.AddItem
						.ByData(new BankTransactionRequest
						{
							Client_Id = ContactID,
							Matter_Id = MatterID,
							Bank_Account_Id = BankAccountID,
							Amount = 999999999,
							Date = DateTimeOffsets.UnknownMin,
							Source = GlActivityPacketSubjects.TemporaryDeposit,
							Description = GlActivityPacketSubjects.TemporaryDeposit,
						})
						.InvokeAsync()
						.AsDataOrExceptionAsync()
						.DefaultAwait();
				}
				catch (Exception X)
				{
					Context.Logger.Error(X);
				}
			}

			try
			{
				// The date falls back from the entry's own date to its creation time, and then to
				// the migration start.
				var Request = new BankTransactionRequest()
				{
					Client_Id = ContactID,
					Matter_Id = MatterID,
					Bank_Account_Id = BankAccountID,
					Amount = Amount,
					Date
						= (Input.Final.Date ?? Input.Final.Created.At) ?? MigrationStartedAt.Value,
					Source = Input.Final.Subject,
					Description = Input.Final.Description,
					Confirmation = Input.Final.ReferenceCode,
				};

				// A blank result id means create. A numeric id updates that transaction. Anything
				// else throws, and the catch below handles that like any other failure.
				if (Input.Result.Id.IsBlank())
				{
					Previous ??= await APIClient.BankTransactions
						.WithoutCaching
						.AddItem
						.ByData(Request)
						.InvokeAsync()
						.AsDataOrExceptionAsync()
						.DefaultAwait();
				}
				else if (Input.Result.Id.Parse().AsLong().TryGetValue(default(long?)) is long TransactionId)
				{
					Previous ??= await APIClient.BankTransactions
						.WithoutCaching
						.UpdateItem
						.WithId(TransactionId)
						.ByData(Request)
						.AsDataOrExceptionAsync()
						.DefaultAwait();
				}
				else
				{
					throw new UnparsableResultIdException();
				}
			}
			catch (Exception X)
			{
				// The error is held rather than thrown so that the temporary deposit is still
				// deleted first.
				X.Ignore();
				Deferred = X;
			}

			if (Transaction is not null)
			{
				try
				{
					await APIClient.BankTransactions
						.WithoutCaching
						.DeleteItem
						.WithId(Transaction.Id)
						.InvokeAsync()
						.AsDataOrExceptionAsync()
						.DefaultAwait();
				}
				catch (Exception X)
				{
					// A failed delete is only logged; any held error from the main request is
					// still thrown below.
					Context.Logger.Error(X);
				}
			}
			
			if (Deferred is not null)
			{
				throw Deferred;
			}
		}

		// Previous is still null here when no CachedApiClient was available.
		return Previous!;
	}
}
