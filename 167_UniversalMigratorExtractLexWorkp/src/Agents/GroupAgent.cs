/*
 * Turns each group from the injected GroupCache into at most one user-category frame.
 * GetItemsAsync returns the cache itself as the item stream, and ConvertItemAsync maps each group
 * to a frame.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

class GroupAgent
	:   Agent<GroupJson, Include_Any>
{
	public required Include_UserCategory Include_UserCategory { protected get; init; }

	public required GroupCache Cache { protected get; init; }

	/// <summary>
	/// The status maps only Enabled to Active; any other status becomes Inactive. A null name is
	/// stored as Untitled.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync (GroupJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var id = GetGroupId(Input.Id);

		// When the include is off, the iterator ends without yielding, so the group produces
		// nothing.
		if(Include_UserCategory.IsEnabled())
			yield return new Frame<UserCategoryPacket>()
			{
				Original =
				{
					Status = Input.Status == GroupJsonStatus.Enabled ? PacketStatus.Active : PacketStatus.Inactive,
					Id = id,
					Kind = $"{Input.Type}",
					Subject = Input.Name ?? "Untitled",
				},

				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input)
				}

			}.Create();
	}

	protected override IAsyncEnumerable<GroupJson> GetItemsAsync (CancellationToken Token)
		=> Cache;
}
