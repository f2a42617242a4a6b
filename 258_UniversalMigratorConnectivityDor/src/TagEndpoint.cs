/*
 * Endpoint for tags, rooted at a fixed path under the settings base path.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class TagEndpoint : Endpoint<TagJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.SettingsBasePath, Constants.TagsUri);
	}
}
