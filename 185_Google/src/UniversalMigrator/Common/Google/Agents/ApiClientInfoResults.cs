/*
 * Defines the Google-typed results record, built either empty or from the generic results returned
 * by the base agent.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Common.Google.Agents
{
	public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<MeJson, ApiClient>
	{
		public ApiClientInfoResults() { }

		/// <summary>
		/// Copies each of the seven result properties across so that generic results can be handed
		/// on as this Google record.
		/// </summary>
		public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<MeJson, ApiClient> Results)
		{
			this.ApiClients = Results.ApiClients;
			this.ByClient = Results.ByClient;
			this.ByUser = Results.ByUser;
			this.ByClients = Results.ByClients;
			this.ByUsers = Results.ByUsers;
			this.DefaultClient = Results.DefaultClient;
			this.DefaultUser = Results.DefaultUser;
		}
	}
}
