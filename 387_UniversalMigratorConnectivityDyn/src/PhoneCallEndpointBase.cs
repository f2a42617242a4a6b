/*
 * Binds the generic table endpoint to the phonecall table name, leaving the record and API client
 * types to callers.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class PhoneCallEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public PhoneCallEndpointBase() : base(EndpointTablesBase.PhoneCall) { }
}
