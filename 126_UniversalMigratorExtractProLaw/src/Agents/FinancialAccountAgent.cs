/*
 * Converts each legacy financial account into one general-ledger bank account record when that
 * output is enabled, marking trust accounts as Trust and all others as Operating.
 */
namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class FinancialAccountAgent : Agent<Legacy.FinancialAccount, Include_Any>
{
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.FinancialAccount Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id;

		if (Include_GlBankAccount.IsEnabled())
		{
			// The account number becomes the record's reference code.
			var code = Input.AccountNumber;
			var bankCategoryBuilder = new Frame<GlBankAccountPacket>
			{
				Original =
				{
					Id = id,
					Kind = Input.IsTrust ? GlBankAccountPacketKinds.Trust : GlBankAccountPacketKinds.Operating,
					ReferenceCode = code,
					Subject = Input.Subject,
				}
			};
			var bankCategory = bankCategoryBuilder.Create();
			yield return bankCategory;
		}
	}
}
