/*
 * Closes the generic client-info results over this service's user JSON and API client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Vimeo;

namespace UniversalMigrator.Common.Vimeo.Agents
{
	public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
	{
	}
}
