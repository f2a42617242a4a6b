/*
 * Binds MatterRateJson and ApiClient to the MatterRate entry of EndpointTables through the base
 * constructor.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class MatterRateEndpoint : TableEndpointBase<MatterRateJson, ApiClient>
{

	public MatterRateEndpoint() : base(EndpointTables.MatterRate)
	{
	}

}
