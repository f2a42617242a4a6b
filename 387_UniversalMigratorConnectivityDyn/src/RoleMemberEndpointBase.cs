/*
 * Binds the generic table endpoint to the siteroleassignment table name; callers supply the record
 * and API client types.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class RoleMemberEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public RoleMemberEndpointBase() : base(EndpointTablesBase.RoleMember) { }
}
