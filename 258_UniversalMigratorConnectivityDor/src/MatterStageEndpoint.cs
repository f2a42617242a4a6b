/*
 * Endpoint for matter stages, rooted at a fixed path under the matters base path.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class MatterStageEndpoint : Endpoint<MatterStageJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.MattersBasePath, Constants.MatterStageUri);
	}
}
