/*
 * Turns each user from GroupUserCache into a user frame when users are included, splitting the
 * display name into first, middle and last parts.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

class GroupUserAgent
	:   Agent<GroupUserJson, Include_Any>
{
	public required Include_User Include_User { protected get; init; }

	public required GroupUserCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (GroupUserJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var id = GetUserId(Input.Id);

		if(Include_User.IsEnabled())
		{
			// Parsing runs only inside the include check. FullName falls back to Untitled when
			// Name is null, while the name parts come from ParseName unchanged.
			UserPacket.ParseName(Input.Name, out var first, out var middle, out var last);

			yield return new Frame<UserPacket>
			{
				Original =
				{
					Id = id,
					FullName = Input.Name ?? "Untitled",
					FirstName = first,
					MiddleName = middle,
					LastName = last,
				},

				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input)
				}

			}.Create();
		}
	}

	/// <summary>
	/// The cache itself is returned as the item stream.
	/// </summary>
	protected override IAsyncEnumerable<GroupUserJson> GetItemsAsync (CancellationToken Token)
		=> Cache;
}
