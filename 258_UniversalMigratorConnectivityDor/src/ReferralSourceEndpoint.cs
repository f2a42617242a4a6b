/*
 * Endpoint for referral sources, rooted at a fixed path under the business intelligence base path.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class ReferralSourceEndpoint : Endpoint<ReferralSourceJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.BusinessIntelligenceBasePath, Constants.ReferralSourcesUri);
	}
}
