/*
 * Binds the credit allocation table to CreditAllocationJson rows read through the shared
 * ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class CreditAllocationEndpoint
	: TableEndpointBase<CreditAllocationJson, ApiClient>
{
	public CreditAllocationEndpoint()
		: base(EndpointTables.CreditAllocation)
	{
	}
}
