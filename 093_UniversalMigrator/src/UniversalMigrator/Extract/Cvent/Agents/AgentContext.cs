/*
 * Carries the API client and current user that one conversion call works with.
 */
using UniversalMigrator.Connectivity.Cvent;

#nullable enable

namespace UniversalMigrator.Extract.Cvent.Agents
{
	record AgentContext : DisplayRecord
	{
		public required ApiClient ApiClient { get; init; }

		public required CurrentUserJson User { get; init; }
	}
}
