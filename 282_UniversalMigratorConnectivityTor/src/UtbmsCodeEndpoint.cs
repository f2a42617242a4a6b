/*
 * Table endpoint exposing Utbms code rows as UtbmsCodeJson via EndpointTables.UtbmsCode.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class UtbmsCodeEndpoint : TableEndpointBase<UtbmsCodeJson, ApiClient>
{
	public UtbmsCodeEndpoint()
		: base(EndpointTables.UtbmsCode)
	{
	}
}
