/*
 * Endpoint for notes whose collection sits under the contact given by ParentId, while a single
 * note is addressed directly by its id.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class NoteEndpoint : PolymorphicParentEndpoint<NoteJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.ConversationsBasePath, Constants.ContactsUri + ParentId + Constants.NoteUri);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.ConversationsBasePath, Constants.NotesUri + Id);
	}
}
