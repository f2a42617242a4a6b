/*
 * Feeds the users held by a UserCache into AsyncLookup, keyed by each user's Username string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class UserCache_ByUsername
		: AsyncLookup<string, User>
	{
		/// <summary>
		/// Required and init-only, so it must be supplied at creation.
		/// </summary>
		public required UserCache Cache
		{
			protected get;
			init;
		}

		protected override string
		GetId(
			User Input
		)
		{
			return Input.Username;
		}

		protected override IAsyncEnumerable<User>
		GetValuesAsync()
		{
			// Valid because UserCache enumerates asynchronously over User entries.
			return Cache;
		}
	}
}
