/*
 * Queries lawsuit party records as LawSuitPartyJson, with cases/parties as its default path.
 */
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitPartyEndpoint : QueryEndpoint<LawSuitPartyJson>
{
	protected override string GetDefaultPath()
	{
		return "cases/parties";
	}
}
