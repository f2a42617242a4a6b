/*
 * Re-keys users by their Uuid string. Its values come from enumerating the required UserApiCache
 * directly as an async sequence.
 */
using System.Collections.Generic;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class UserApiCache_ByUuid : AsyncDictionary<string, UserJson>
	{
		public required UserApiCache Cache { protected get; init; }

		protected override string GetId(UserJson Input)
		{
			return Input.Uuid;
		}

		protected override IAsyncEnumerable<UserJson> GetValuesAsync()
		{
			return Cache;
		}
	}
}
