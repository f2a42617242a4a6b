/*
 * Record for a note comment, with its text, type, author and created and modified timestamps.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record NoteCommentJson : JsonBase, IHasId<string>
{
	public string Message { get; init; }
	public string Type { get; init; }
	/// <summary>
	/// Explicit implementation, so Id is reachable only through IHasId&lt;string&gt;, where it
	/// returns NoteReplyId.
	/// </summary>
	string IHasId<string>.Id => NoteReplyId;
	public string NoteReplyId { get; init; }
	public string UserName { get; init; }
	public DateTimeOffset DateCreated { get; init; }
	public DateTimeOffset DateModified { get; init; }
}
