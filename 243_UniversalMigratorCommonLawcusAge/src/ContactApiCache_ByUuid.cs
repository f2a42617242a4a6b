/*
 * Re-keys contacts by their Uuid string. Its values come from enumerating the required
 * AllContactApiCache directly as an async sequence.
 */
using System.Collections.Generic;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class ContactApiCache_ByUuid : AsyncDictionary<string, ContactJson>
	{
		public required AllContactApiCache Cache { protected get; init; }

		protected override string GetId(ContactJson Input)
		{
			return Input.Uuid;
		}

		protected override IAsyncEnumerable<ContactJson> GetValuesAsync()
		{
			return Cache;
		}
	}
}
