/*
 * Turns each user-group record from the query into one category frame, but only when the category
 * include setting is on. The frame takes the group's uuid as its id, the name as its subject and
 * the serialised record as its source.
 */
using System.Collections.Generic;
using Support;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Calendly.Caching;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Calendly.Agents
{
	class UserCategoryAgent() : Agent<UserCategoryJson, Include_Any>()
	{
		required public Include_UserCategory Include_UserCategory { protected get; init; }
		required public UserCategoryApiQuery Cache { protected get; init; }

		protected override IAsyncEnumerable<UserCategoryJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryJson Input, QueryExtractorInputContext InputContext)
		{
			// Uses the same null fallback that the user agent applies to Group_Uuid for a
			// membership's category id.
			string id = Input.Uuid ?? StringDecoder.LookupText31();

			if (Include_UserCategory.IsEnabled())
			{
				yield return new Frame<UserCategoryPacket>
				{
					Original = new UserCategoryPacket
					{
						Id = id,
						Subject = Input.Name.Coalesce(),
					},
					Source = { Content = Serialize(Input) }
				}.Create();
			}
		}
	}
}
