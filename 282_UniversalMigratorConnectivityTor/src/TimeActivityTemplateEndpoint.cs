/*
 * Table endpoint that pairs TimeActivityTemplateJson rows with ApiClient, selected by
 * EndpointTables.TimeActivityTemplate.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class TimeActivityTemplateEndpoint : TableEndpointBase<TimeActivityTemplateJson, ApiClient>
{
	public TimeActivityTemplateEndpoint()
		: base(EndpointTables.TimeActivityTemplate)
	{
	}
}
