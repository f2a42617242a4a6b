/*
 * Endpoint for comments on one note: NoteId must be set on creation and selects that note's
 * messages, while single comments are addressed by their own id.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class NoteCommentEndpoint : Endpoint<NoteCommentJson>
{
	public required string NoteId { get; init; }

	protected override string RootUri()
	{
		return StageUri(Constants.ConversationsBasePath, Constants.NotesUri + NoteId + Constants.ConversationMessagesUri);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.ConversationsBasePath, Constants.NoteMessagesUri + Id);
	}
}
