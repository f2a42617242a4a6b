/*
 * Table endpoint exposing transfer rows as TransferJson through EndpointTables.Transfer.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class TransferEndpoint : TableEndpointBase<TransferJson, ApiClient>
{
	public TransferEndpoint()
		: base(EndpointTables.Transfer)
	{
	}
}
