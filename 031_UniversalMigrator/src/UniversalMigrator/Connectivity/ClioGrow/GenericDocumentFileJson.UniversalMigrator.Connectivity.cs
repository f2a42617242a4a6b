namespace UniversalMigrator.Connectivity.ClioGrow;

using System;

/// <summary>
/// Represents the JSON data type 'GenericDocumentFileJson'.
/// </summary>
public record GenericDocumentFileJson : JsonBase
{
	public string? File_Content_Type { get; init; }

	/// <summary>
	/// Not nullable, so a missing timestamp becomes DateTime.MinValue rather than null.
	/// </summary>
	public DateTime File_Updated_At { get; init; }

	public string? File_Name { get; init; }

	public long? File_Size { get; init; }

	public string? File_Thumbnail_Url { get; init; }

	public string? File_Url { get; init; }

	public DateTimeJson Created_At { get; init; }

	public DateTimeJson Updated_At { get; init; }

	// The members below are what the matter document agent reads of a file asset: its web id, tags,
	// destruction and e-mail are fields of their own; its name, type and change time are the file's.

	public long? WebId { get; init; }

	public DateTimeJson? Destroyed_At { get; init; }

	public System.Collections.Immutable.ImmutableList<TagJson>? Tags { get; init; }

	/// <summary>
	/// The e-mail that the file came with; none for a file that was uploaded.
	/// </summary>
	public long? Email_Id { get; init; }

	[System.Text.Json.Serialization.JsonIgnore]
	public string? Filename => File_Name;

	[System.Text.Json.Serialization.JsonIgnore]
	public string? Mime_Type => File_Content_Type;

	[System.Text.Json.Serialization.JsonIgnore]
	public DateTime Modified_At => File_Updated_At;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(File_Name);
	}
}
