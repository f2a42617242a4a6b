/*
 * Gives the CompanyJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class CompanyEndpoint : QueryEndpoint<CompanyJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/Company";
}
