/*
 * Endpoint for practice areas, rooted at a fixed path under the matters base path.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class PracticeAreaEndpoint : Endpoint<PracticeAreaJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.MattersBasePath, Constants.PracticeAreasUri);
	}
}
