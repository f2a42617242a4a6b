using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Turns one user category into a user category packet, only when user categories are enabled.
/// </summary>
internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
	{
		if (Include_UserCategory.IsEnabled())
			yield return new Frame<UserCategoryPacket>
			{
				Original =
				{
					Id = GetUserCategoryId(Input.Id),
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.ReferenceCode,
				}
			}.CreateIfValid();
	}
}
