/*
 * Mime types for export formats, kept as static get-only string properties set once.
 * ExportConversionRules uses Docx, Svg, Xlsx, Pptx and Mp4 as the targets of its Default rules.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class ExportMimeTypes
{
	public static string Rtf { get; } = "application/rtf";

	public static string Odt { get; } = "application/vnd.oasis.opendocument.text";

	public static string Markdown { get; } = "text/markdown";

	public static string Html { get; } = "application/zip";

	public static string Pdf { get; } = "application/pdf";

	public static string Zip { get; } = "application/zip";

	public static string Docx { get; } = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";

	public static string Txt { get; } = "text/plain";

	public static string Pptx { get; } = "application/vnd.openxmlformats-officedocument.presentationml.presentation";

	public static string Xlsx { get; } = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

	public static string Svg { get; } = "image/svg+xml";

	/// <summary>
	/// Unlike the rest, this value begins with the Google prefix, so
	/// DriveEntryJsonMimeTypes.IsBlobFile returns false for it.
	/// </summary>
	public static string Json { get; } = "application/vnd.google-apps.script+json";

	public static string Mp4 { get; } = "video/mp4";

	public static string Csv { get; } = "text/csv";
}
