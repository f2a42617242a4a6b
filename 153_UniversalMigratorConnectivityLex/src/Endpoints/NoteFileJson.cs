using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Note with file data object.
/// </summary>
public record NoteFileJson : JsonRecord<long>
{
	/// <summary>
	/// Name of the note.
	/// </summary>
	public string? Name { get; init; }

	/// <summary>
	/// The content of the note as HTML.
	/// </summary>
	public string? Content { get; init; }

	/// <summary>
	/// The folder path of the note.
	/// </summary>
	public string? Path { get; init; }

	/// <summary>
	/// An int that indicates whether the file is in trash, where 0: not deleted, 1: in trash, and
	/// 2: permanently destroyed.
	/// </summary>
	public long IsDeleted { get; init; }

	/// <summary>
	/// The Id of the matter the note is associated with.
	/// </summary>
	public long MatterId { get; init; }

	/// <summary>
	/// True if the matter the note is associated with is in the trash folder, otherwise false.
	/// </summary>
	public bool MatterIsInTrash { get; init; }

	/// <summary>
	/// True if the matter note is in the trash folder, otherwise false.
	/// </summary>
	public bool MatterNoteIsInTrash { get; init; }

	/// <summary>
	/// The username of who created the matter note.
	/// </summary>
	public string? CreatedBy { get; init; }

	/// <summary>
	/// The timestamp of when the matter note was created.
	/// </summary>
	public DateTimeOffset? CreatedOn { get; init; }

	/// <summary>
	/// The username of who last modified the matter note.
	/// </summary>
	public string? ModifiedBy { get; init; }

	/// <summary>
	/// The timestamp of when the matter note was last modified.
	/// </summary>
	public DateTimeOffset? ModifiedOn { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only the note name is added to the debugger text; the content is left out because it may
		// be long HTML.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
