/*
 * Maps a folder class name to DocumentFolderType2 after ToUpperInvariant, so "work" matches "WORK"
 * and gives Workspace. An empty string gives Folder_Unknown, while null and unlisted names give
 * Unknown.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal static class DocumentFolderType2s
{
	public static DocumentFolderType2 Parse(string? Input)
	{
		return Input?.ToUpperInvariant() switch
		{
			"S" => DocumentFolderType2.Search,
			"SAVE" => DocumentFolderType2.Start,
			"ADMIN" => DocumentFolderType2.Admin,
			"F" => DocumentFolderType2.Favorites,
			"Q" => DocumentFolderType2.Folder,
			"WORK" => DocumentFolderType2.Workspace,
			"" => DocumentFolderType2.Folder_Unknown,
			"TEMPLATE" => DocumentFolderType2.Template,
			_ => DocumentFolderType2.Unknown,
		};
	}
}
