/*
 * Represents one note read from JSON, with its module, note type, authors, timestamps and delivery
 * flags, and adds its subject to the debugger display text built by the base type.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;
public record NoteJson : UuidBase<long>
{
	/// <summary>
	/// Only Uuid gets an explicit JSON name, so the key "note_uuid" fills the identifier stored by
	/// the base record.
	/// </summary>
	[JsonPropertyName("note_uuid")]
	public override string Uuid
	{
		get => base.Uuid;
		init => base.Uuid = value;
	}

	public ModuleJson Module { get; init; }
	public bool Active { get; init; }
	public string? Subject { get; init; }
	public string? Body { get; init; }
	public LookupValueJson Note_Type { get; init; }
	public DateOnly? Date_Posted { get; init; }
	public DateTimeOffset? Date_Time_Created { get; init; }
	public DateTimeOffset? Last_Update { get; init; }
	public UserReferenceJson Created_By { get; init; }
	public UserReferenceJson Last_Updated_By { get; init; }
	public bool Is_Html { get; init; }
	public bool Note_Was_Emailed { get; init; }
	public bool Note_Was_Messaged { get; init; }
	public bool Note_Has_Document_Attached { get; init; }
	public string SimpleJustice_Client_ToFrom { get; init; }

	/// <summary>
	/// Appends Subject after the base data; a null Subject is passed on unchanged.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);
}
