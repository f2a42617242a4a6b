/*
 * Maps native Google document types to the format and file extension they are exported as. Lookups
 * into Default ignore case, so a mime type read from JSON matches whatever its casing.
 */
using System.Collections.Frozen;

namespace UniversalMigrator.Connectivity.Google;

public static class ExportConversionRules
{
	/// <summary>
	/// Built once from the tuple list: Item1 becomes the key, Item2 DefaultExtension and Item3
	/// MimeType, e.g. the Sheets entry yields extension xlsx with the spreadsheetml type. Folders,
	/// Forms and shortcuts have no entry.
	/// </summary>
	public static FrozenDictionary<string, ExportConversionRule> Default { get; } =
	new (string, string, string)[]
	{
		(DriveEntryJsonMimeTypes.Google_Docs, "docx", ExportMimeTypes.Docx),
		(DriveEntryJsonMimeTypes.Google_Drawings, "svg", ExportMimeTypes.Svg),
		(DriveEntryJsonMimeTypes.Google_Sheets, "xlsx", ExportMimeTypes.Xlsx),
		(DriveEntryJsonMimeTypes.Google_Slides, "pptx", ExportMimeTypes.Pptx),
		(DriveEntryJsonMimeTypes.Google_Vids, "mp4", ExportMimeTypes.Mp4)
	}
	.ToFrozenDictionary
	(
		x => x.Item1,
		x => new ExportConversionRule
		{
			DefaultExtension = x.Item2,
			MimeType = x.Item3
		},
		StringComparer.InvariantCultureIgnoreCase
	);
}

/// <summary>
/// Pairs the mime type to request for an export with the extension to give the exported file.
/// </summary>
public record ExportConversionRule
: DisplayRecord
{
	public required string MimeType { get; init; }

	public required string DefaultExtension { get; init; }

	/// <summary>
	/// The debugger shows the extension as the Id and the mime type as Data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			  .Id.Add(this.DefaultExtension)
			  .Data.Add(this.MimeType);
	}
}
