/*
 * Binds WriteOffJson to the write-off table name for table access through ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class WriteOffEndpoint : TableEndpointBase<WriteOffJson, ApiClient>
{
	public WriteOffEndpoint()
		: base(EndpointTables.WriteOff)
	{
	}
}
