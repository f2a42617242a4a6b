/*
 * Converts each legacy bank account into at most one general-ledger bank account packet, which is
 * yielded only while the bank-account include switch is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Juris.Agents;
internal class FinancialAccountAgent : Agent<BankAccount, Include_Any>
{
#pragma warning disable CS0169, IDE0051
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccount Input, QueryExtractorInputContext InputContext)
	{
		var Id = Input.Id;
		if (Include_GlBankAccount.IsEnabled())
		{
			// Only Operating and Trust map to their own kind strings; every other account type
			// gets the generic "other" kind.
			var Kind = Input.Type switch
			{
				BankAccountType.Operating => Strings.GenericBankAccountGeneralSpaceOperatingKind,
				BankAccountType.Trust => Strings.GenericBankAccountSpaceTrustKind,
				_ => Strings.GenericBankAccountSpaceOtherKind,
			};
			var Result = new Frame<GlBankAccountPacket>
			{
				Original =
				{
					Id = Id,
					Kind = Kind,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			}.Create();
			yield return Result;
		}
	}
#pragma warning restore CS0169, IDE0051
}
