/*
 * Reads user records from the injected cache and turns each into one frame holding the user's id,
 * email and the record serialized as its source content.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Common.HubSpot.Components;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class UserAgent : Agent<UserJson, Include_User>
{
	/// <summary>
	/// Must be set at initialization, since GetItemsAsync enumerates it directly as the agent's
	/// input.
	/// </summary>
	public required UserDataCache Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = Agent<UserJson, Include_User>.GetUserId(Input.Id);
		// A missing email is stored as an empty string, never null.
		Frame<UserPacket> Frame = new()
		{
			Original =
			{
				Id = Id,
				Email = Input.Email ?? "",
			},
		};
		Frame.Source.Content = Agent<UserJson, Include_User>.Serialize(Input);
		// Yields exactly one frame per input record.
		yield return Frame.Create();
	}

	protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
