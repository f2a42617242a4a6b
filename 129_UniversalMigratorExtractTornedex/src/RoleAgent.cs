/*
 * Yields one user category per role row when that option is on. The category is keyed by the
 * role's id (UnknownId when the id is missing) and keeps the serialized row and its view link as
 * source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each security role into a user category named after the role.
/// </summary>
internal class RoleAgent : QueryAgent<RoleJson, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Include_UserCategory.IsEnabled())
		{
			// Category ids are the role ids, which RoleMemberAgent relies on.
			yield return new Frame<UserCategoryPacket>
			{
				Original = { Id = Input.Id ?? UnknownId, Subject = Input.Name.Coalesce() },
				Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
			}.WithMeta(Input).Create();
		}
	}
}
