/*
 * Gives the LawSuitCustomFieldValueJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitCustomFieldValueEndpoint : QueryEndpoint<LawSuitCustomFieldValueJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/LawSuitCustomFieldValue";
}
