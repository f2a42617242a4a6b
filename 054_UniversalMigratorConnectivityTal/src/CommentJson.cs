/*
 * Holds one comment on a note as immutable init-only data: its optional note link, creation time,
 * text, author and routing fields.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CommentJson : JsonBase<long>
{
	/// <summary>
	/// Nullable, so a comment with no parent note keeps null rather than zero.
	/// </summary>
	public long? NoteId { get; init; }
	public DateTime CreatedAt { get; init; }
	public string? Body { get; init; }
	public UserJson? Author { get; init; }
	public string? Source { get; init; }
	public string? Destination { get; init; }
	// --------------------

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Body);
}
