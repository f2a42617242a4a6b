/*
 * Maps each legacy AccountCategory row to at most one GL category packet carrying its id, subject
 * and audit stamps; nothing is yielded when the GL category include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using global::UniversalMigrator.Extract.PracticeEvolve.Legacy;

class AccountCategoryAgent : Agent<AccountCategory, Include_Any>
{
	public required Include_GlCategory Include_GlCategory { protected get; init; }

	#region Agent

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(AccountCategory Input, QueryExtractorInputContext InputContext)
	{
		// The legacy key formatted as a string, so an Id of 42 becomes "42".
		var Id = $"{Input.Id}";

		if (Include_GlCategory.IsEnabled())
			yield return new Frame<GlCategoryPacket>()
			{
				Original =
				{
					Id = Id,
					Subject = Input.Subject,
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
