/*
 * For each cached payment that still has unapplied money, yields one general-ledger activity. The
 * activity places that amount in the unapplied-funds account, with the paying contact as its
 * parent. It reuses the payment Id as its own Id and keeps the serialized payment as its source.
 * Nothing is yielded while the contact trust account balance include option is disabled.
 */
using System.Collections.Generic;
using System.Linq;
using static UniversalMigrator.Storage.GlActivityPacketSubjects;

namespace UniversalMigrator.Extract.Time59.Agents;

internal class ContactTrustAccountBalanceAgent : Agent<Connectivity.Time59.Legacy.Payment, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_ContactTrustAccountBalance Include_ContactTrustAccountBalance { protected get; init; }
	public required Common.Time59.Caching.PaymentCsvCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		Connectivity.Time59.Legacy.Payment Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext
	)
	{
		var LegacyId = $"{Input.Id}";

		var AccountType = Storage.MigrationDbContextTables.ContactPacket;

		// Fully applied payments, whose unapplied amount is zero, yield nothing. Any nonzero
		// amount passes this check, including a negative one.
		if (Include_ContactTrustAccountBalance.IsEnabled() && Input.Amount_Unapplied != decimal.Zero)
		{
			var Activity = new Storage.Frame<Storage.GlActivityPacket>
			{
				Original =
				{
					Id = LegacyId,
					Subject = UnappliedFunds_RE_Payment($"{Input.Id}"),
					Amount = Input.Amount_Unapplied,
					Parent = Storage.PolymorphicIds.From($"{Input.ContactId}", AccountType),
					GlBankAccount =
					{
						Id = FinancialAccount_UnappliedFunds_Id
					}
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.Create();

			yield return Activity;
		}
	}

	/// <summary>
	/// Only the cache's SafeValues are enumerated here.
	/// </summary>
	protected override IAsyncEnumerable<Connectivity.Time59.Legacy.Payment> GetItemsAsync(System.Threading.CancellationToken Token)
		=> Cache.SafeValues.ToAsyncEnumerable();
}
