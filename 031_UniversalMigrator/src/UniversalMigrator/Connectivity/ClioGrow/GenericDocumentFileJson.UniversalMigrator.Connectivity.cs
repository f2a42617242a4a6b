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

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(File_Name);
	}
}
