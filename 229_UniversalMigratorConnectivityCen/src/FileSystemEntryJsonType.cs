/*
 * Classifies an entry by its Type text: "Directory" becomes Folder, "File" becomes Email, and any
 * other text becomes Attachment, so the initial Unknown is overwritten on every path.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase;

public static class FileSystemEntryJsonExtensions
{
	public static FileSystemEntryJsonType GetEntryType(this FileSystemEntryJson? This)
	{
		FileSystemEntryJsonType ret = FileSystemEntryJsonType.Unknown;
		RegionalizedString type = (This?.Type).AsText();
		if (type.Equals("Directory"))
		{
			ret = FileSystemEntryJsonType.Folder;
		}
		else if (type.Equals("File"))
		{
			ret = FileSystemEntryJsonType.Email;
		}
		else
		{
			ret = FileSystemEntryJsonType.Attachment;
		}
		return ret;
	}
}
