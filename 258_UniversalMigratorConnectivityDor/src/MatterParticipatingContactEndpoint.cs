/*
 * Endpoint for contacts taking part in matters; the root and item paths come from the same two
 * constants, so no item id is included.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class MatterParticipatingContactEndpoint : Endpoint<MatterParticipatingContactJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.MatterParticipatingContactsUri1, Constants.MatterParticipatingContactsUri2);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.MatterParticipatingContactsUri1, Constants.MatterParticipatingContactsUri2);
	}
}
