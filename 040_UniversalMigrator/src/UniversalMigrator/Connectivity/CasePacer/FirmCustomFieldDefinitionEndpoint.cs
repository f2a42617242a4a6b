/*
 * Gives the FirmCustomFieldDefinitionJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class FirmCustomFieldDefinitionEndpoint : QueryEndpoint<FirmCustomFieldDefinitionJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/FirmCustomFieldDefinition";
}
