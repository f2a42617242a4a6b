/*
 * Converts each legacy Account row into at most one GL bank-account packet, emitted only when its
 * include switch is enabled; audit user names are resolved to user ids through the base agent's
 * lookup.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using global::UniversalMigrator.Extract.PracticeEvolve.Legacy;

class AccountAgent : Agent<Account, Include_Any>
{
	/// <summary>
	/// Set at construction; ConvertItemAsync checks it per item, so when it is disabled the
	/// iterator finishes without yielding anything.
	/// </summary>
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	#region Agent

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Account Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		if (Include_GlBankAccount.IsEnabled())
			yield return new Frame<GlBankAccountPacket>()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.BankAccountNumber,
					Subject = Input.Subject,
					Description = Input.Description,
					Created =
					{
						At = Input.Created_At,
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At,
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
					},
				},
			}.Create();
	}

	#endregion
}
