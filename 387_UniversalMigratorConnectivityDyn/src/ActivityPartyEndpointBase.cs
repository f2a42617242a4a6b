/*
 * Binds the generic table endpoint to the activityparty table name; callers supply the record and
 * API client types.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class ActivityPartyEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public ActivityPartyEndpointBase() : base(EndpointTablesBase.ActivityParty) { }
}
