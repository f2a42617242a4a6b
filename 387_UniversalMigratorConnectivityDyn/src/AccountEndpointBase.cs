/*
 * Binds the generic table endpoint to the account table name, leaving the record and API client
 * types to callers.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class AccountEndpointBase<TDefaultJson, TApiClient> : TableEndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : JsonBase, new()
	where TApiClient : ApiClientBase
{
	public AccountEndpointBase() : base(EndpointTablesBase.Account) { }
}
