using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// Emits one bank account per legacy bank or fund account when the bank account option is on; its
/// credit type is the account's kind.
/// </summary>
class GlBankAccountAgent : Agent<Legacy.GlBankAccount, Include_Any>
{
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.GlBankAccount Input, QueryExtractorInputContext InputContext)
	{
		if (Include_GlBankAccount.IsEnabled() == true)
		{
			Frame<GlBankAccountPacket> Account = new();

			Account.Original.Id				= $"{Input.Id}";
			Account.Original.ReferenceCode	= Input.ReferenceCode;
			Account.Original.Kind			= Input.AccountType;
			Account.Original.Subject		= Input.Subject;
			Account.Source.Content			= SerializeToString(Input);

			yield return Account.Create();
		}
	}
}
