/*
 * Turns each group read from the cached group query into migration packets. When user categories
 * are included, a group becomes one category packet. When participation is included and a default
 * API client exists, the group's members are queried and each becomes a packet linking that user
 * to the category. Both outputs are produced in that order from one async stream.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Common.Egnyte.Caching;
using UniversalMigrator.Storage;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Extract.Egnyte.Agents;


internal class GroupAgent : Agent<GroupJson, Include_Any>
{
	required public Include_UserCategory Include_UserCategory { protected get; init; }
	required public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

	required public GroupApiQuery Cache { protected get; init; }


	#region Protected members
	protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input, QueryExtractorInputContext InputContext)
	{
		// A missing group id becomes an empty string, used both as the category id and as the
		// group half of each membership id.
		var Id = Input.Id ?? "";



		if (Include_UserCategory.IsEnabled())
		{
			var PacketFrame = new Frame<UserCategoryPacket>()
			{
				Original =
				{
					Id = Id,
					Subject = Input.Name ?? "",
					Description = Input.Description ?? "",
					Created = {
						By = PolymorphicIds.FromUser($"{Input.CreatedBy?.Id}"),
					},
				},
				Source =
				{
					Content = Serialize(Input),
				},
			};
			yield return PacketFrame.Create();
		}


		// With no default client this whole step is skipped, so groups yield no membership
		// packets.
		if (ApiClients.DefaultClient is {} Api && Include_UserCategoryParticipatingUser.IsEnabled())
		{
			var Filter = new GroupIdFilterRequest()
			{
				Value = Input.Id,
			};

			await foreach (var Part in Api.Users.GetQuery(Filter).DefaultAwait())
			{
				var PacketFrame = new Frame<UserCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{Part.Id}"),
						UserCategory =
						{
							Id = Id,
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = $"{Part.Id}",
						},
					},
				};
				yield return PacketFrame.Create();
			}
		}
	}

	protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token)
	{
		// Items come straight from the cached query; the token is not passed on here.
		return Cache;
	}
	#endregion
}
