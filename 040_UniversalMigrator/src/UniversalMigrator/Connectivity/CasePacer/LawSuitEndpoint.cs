/*
 * Queries lawsuit records as LawSuitJson, with cases/lawsuits as its default path.
 */
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitEndpoint : QueryEndpoint<LawSuitJson>
{
	protected override string GetDefaultPath()
	{
		return "cases/lawsuits";
	}
}
