namespace UniversalMigrator.Connectivity.ClioGrow;

using System;

/// <summary>
/// Represents the JSON data type 'IntakeAttachmentDocumentFileJson'.
/// </summary>
public record IntakeAttachmentDocumentFileJson : DisplayRecord
{
	public string? File_Content_Type { get; init; }

	public string? File_Name { get; init; }

	public long? File_Size { get; init; }

	public string? File_Thumbnail_Url { get; init; }

	public string? File_Url { get; init; }

	/// <summary>
	/// Unlike the generic file record, these timestamps are plain nullable DateTime values, so
	/// absence stays null.
	/// </summary>
	public DateTime? Created_At { get; init; }

	public DateTime? Updated_At { get; init; }

	// The members below are what the matter document agent reads of an intake attachment: its web id
	// is a field of its own; its name, type and change time are the file's.

	public long? WebId { get; init; }

	[System.Text.Json.Serialization.JsonIgnore]
	public string? Filename => File_Name;

	[System.Text.Json.Serialization.JsonIgnore]
	public string? Mime_Type => File_Content_Type;

	[System.Text.Json.Serialization.JsonIgnore]
	public DateTime? Modified_At => Updated_At;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(File_Name);
	}
}
