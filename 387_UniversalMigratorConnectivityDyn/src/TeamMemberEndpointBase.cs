/*
 * Binds the generic table endpoint to the teammembership table name; callers supply the record and
 * API client types.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class TeamMemberEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public TeamMemberEndpointBase() : base(EndpointTablesBase.TeamMember) { }
}
