/*
 * Turns each legacy bank account row into at most one general-ledger bank account packet, yielded
 * only when its include switch is enabled. The packet carries the row's id, reference code and
 * subject, plus a serialized copy of the whole row as source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class BankAccountAgent : Agent<BankAccount, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccount Input, QueryExtractorInputContext InputContext)
	{
        var Id = $"{Input.Id}";

        if (Include_GlBankAccount.IsEnabled())
        {
			var glBankAccountFrame = new Frame<GlBankAccountPacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				},
				Source = { Content = SerializeToString(Input) },
			}.CreateIfValid();

			yield return glBankAccountFrame;
		}
	}
}
