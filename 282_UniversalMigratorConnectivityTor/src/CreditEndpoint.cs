/*
 * Binds the credit table to CreditJson rows read through the shared ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class CreditEndpoint
	: TableEndpointBase<CreditJson, ApiClient>
{
	public CreditEndpoint()
		: base(EndpointTables.Credit)
	{
	}
}
