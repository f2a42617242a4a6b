/*
 * Builds user category packets from cached custom option definitions. GetItemsAsync keeps only
 * options belonging to the user category field, and ConvertItemAsync turns each one into a packet
 * when the user category include switch is on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Extract.TorviLia.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class UserCategoryAgent : Agent<CustomOptionDefinition, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }
	public required CustomOptionDefinitionCache CustomOptions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		CustomOptionDefinition Input,
		QueryExtractorInputContext InputContext)
	{

		var id = GetUserCategoryId(Input.Id);

		// write data into the database (if enabled)
		if (this.Include_UserCategory.IsEnabled())
		{
			// Inactive options are still written, as archived categories, rather than skipped.
			var status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;
			var userCategory = new Frame<UserCategoryPacket>
			{
				Original =
				{
					Status = status,
					Id = id,
					Subject = Input.Subject,
				}
			}.Create();
			yield return userCategory;
		}
	}

	protected override IAsyncEnumerable<CustomOptionDefinition> GetItemsAsync(CancellationToken Token)
	{
		// Items come from the in-memory option cache, not from a new source query.
		var query = CustomOptions.Values
			.Where(x => x.Field_Id == CustomOptionDefinitions.UserCategory);
		return query.ToAsyncEnumerable();
	}
}
