/*
 * Binds the disbursement table to DisbursementJson rows read through the shared ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class DisbursementEndpoint
	: TableEndpointBase<DisbursementJson, ApiClient>
{
	public DisbursementEndpoint()
		: base(EndpointTables.Disbursement)
	{
	}
}
