/*
 * Binds the generic table endpoint to the email table name, leaving the record and API client
 * types to callers.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class EmailEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public EmailEndpointBase() : base(EndpointTablesBase.Email) { }
}
