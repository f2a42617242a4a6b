/*
 * Endpoint for users with access to a matter: listing uses the case access path built from
 * MatterId, while single users are addressed by id.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class MatterParticipatingUserEndpoint : MatterSubEndpoint<MatterParticipatingUserJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.AccessBasePath, Constants.CasesUri + MatterId + Constants.AccessUri);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.AccessBasePath, Constants.AccessUsersUri + Id);
	}
}
