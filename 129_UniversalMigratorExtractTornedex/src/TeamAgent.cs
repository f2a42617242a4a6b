/*
 * Maps each team JSON item to one user-category packet when that include is enabled. The packet
 * keeps the serialized input and view URL as its source, and the team's name and description
 * become its subject and description. A missing id falls back to the generated value.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class TeamAgent
	: QueryAgent<TeamJson, Include_Any>
{
	public required Include_UserCategory Include_UserCategory
	{
		protected get;
		init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync(TeamJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string id = Input.Id ?? MigrationUserStringService.Generated;

		if (Include_UserCategory.IsEnabled())
		{
			yield return new Frame<UserCategoryPacket>()
			{
				Source =
				{
					Content	= Serialize(Input),
					View_Url = GetViewUrl(Input)
				},
				Original =
				{
					Id = id,
					Subject = Input.Name.Coalesce(),
					Description = Input.Description.Coalesce(),
				}
			}
			.WithMeta(Input)
			.Create()
			;

			yield break;
		}
	}
}
