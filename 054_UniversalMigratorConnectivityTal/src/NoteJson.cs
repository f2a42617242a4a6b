/*
 * Models one note record as immutable init-only data: its type tag, status flags, dates, people,
 * project link, nested comments and document references. The debugger display first lets the base
 * type write its part. It then adds TypeTagDisplay to the type section and Body to the data
 * section.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record NoteJson : JsonBase<long>
{
	// --------------------
	#region Members: TagDisplay
	public long ProjectId { get; init; }
	public string? TypeTag { get; init; }
	public string? TypeTagDisplay { get; init; }
	#endregion
	// --------------------
	#region Members: Properties
	public DateTime? TargetDate { get; init; }
	public bool IsUnread { get; init; }
	public bool IsCompleted { get; init; }
	public DateTime? CompletedDate { get; init; }
	public string? Subject { get; init; }
	public string? Body { get; init; }
	public DateTime CreatedAt { get; init; }
	public string? Destination { get; init; }
	public string? Source { get; init; }
	public bool IsEdited { get; init; }
	public bool AllowEditing { get; init; }
	public DateTime LastActivity { get; init; }
	/// <summary>
	/// These arrays are nullable wrappers, so null marks an absent field and is distinct from an
	/// empty array.
	/// </summary>
	public ImmutableArray<UserJson>? Recipients { get; init; }
	public UserJson? Author { get; init; }
	public UserJson? Assignee { get; init; }
	public UserJson? Completer { get; init; }
	/// <summary>
	/// The project appears both as the raw ProjectId and as this reference, and nothing here keeps
	/// the two in agreement.
	/// </summary>
	public IdReferenceJson<long, ProjectJson>? Project { get; init; }
	public ImmutableArray<CommentJson>? Comments { get; init; }
	/// <summary>
	/// Stored apart from Comments, so nothing requires it to equal that array's length, which may
	/// be null.
	/// </summary>
	public long CommentCount { get; init; }
	public bool IsLoaded { get; init; }
	public bool CanBeShared { get; init; }
	public bool IsPinnedToProject { get; init; }
	public bool IsPinnedToFeed { get; init; }
	public string? DeliveryStatus { get; init; }
	public DateTime? DeliveryDate { get; init; }
	public ImmutableArray<IdReferenceJson<long>>? Docs { get; init; }
	#endregion
	// --------------------

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(TypeTagDisplay).Data.Add(Body);
}
