/*
 * Gives the CustomFieldTypeJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class CustomFieldTypeEndpoint : QueryEndpoint<CustomFieldTypeJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/CustomFieldType";
}
