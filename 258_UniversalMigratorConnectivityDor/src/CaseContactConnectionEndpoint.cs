/*
 * Endpoint for case contact connections under one matter: the collection path appends MatterId to
 * the connections path.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class CaseContactConnectionEndpoint : MatterSubEndpoint<CaseContactConnectionJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.MatterParticipatingContactsUri1, Constants.CaseContactConnectionsUri + MatterId);
	}
		
	protected override string ItemUri(string Id)
	{
		// The Id argument is not used, so every item resolves to the same fixed path.
		return StageUri(Constants.MatterParticipatingContactsUri1, Constants.MatterParticipatingContactsUri2);
	}
}
