/*
 * Table endpoint exposing transaction rows as TransactionJson, selected by
 * EndpointTables.Transaction.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class TransactionEndpoint : TableEndpointBase<TransactionJson, ApiClient>
{
	public TransactionEndpoint()
		: base(EndpointTables.Transaction)
	{
	}
}
