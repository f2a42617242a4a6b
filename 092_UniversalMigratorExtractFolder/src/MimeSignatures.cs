namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// The file name extensions (without a dot) taken as a known document type.
/// </summary>
public static class MimeSignatures
{
	public static ImmutableArray<string> All { get; } =
	[
		"pdf", "doc", "docx", "docm", "dot", "dotx", "rtf", "txt", "odt", "wpd",
		"xls", "xlsx", "xlsm", "csv", "ods", "ppt", "pptx", "odp",
		"msg", "eml", "htm", "html", "xml", "json",
		"jpg", "jpeg", "png", "gif", "bmp", "tif", "tiff",
		"mp3", "wav", "mp4", "mov", "avi", "zip", "7z", "rar",
	];
}
