/*
 * Endpoint for tags linked to one contact, with the collection path built from ContactId.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class TagConnectionEndpoint : ContactSubEndpoint<TagConnectionJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.SettingsBasePath, Constants.ContactsUri + ContactId + Constants.ContactTagsUri);
	}
}
