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

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(File_Name);
	}
}
