/*
 * Sorts Google Drive mime type strings from JSON entries into shortcuts, folders, files, uploaded
 * blob files and types that can have versions. Each check compares case-insensitively against
 * strings built by appending a suffix to the Google prefix, and the exact-match checks return
 * false for null input.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class DriveEntryJsonMimeTypes
{
	public static string Google { get; } = "application/vnd.google-apps";

	public static string Google_Folder { get; } = DriveEntryJsonMimeTypes.Google + ".folder";

	public static string Google_Docs { get; } = DriveEntryJsonMimeTypes.Google + ".document";

	public static string Google_Drawings { get; } = DriveEntryJsonMimeTypes.Google + ".drawing";

	public static string Google_Forms { get; } = DriveEntryJsonMimeTypes.Google + ".form";

	public static string Google_Sheets { get; } = DriveEntryJsonMimeTypes.Google + ".spreadsheet";

	public static string Google_Shortcut { get; } = DriveEntryJsonMimeTypes.Google + ".shortcut";

	public static string Google_Slides { get; } = DriveEntryJsonMimeTypes.Google + ".presentation";

	public static string Google_Vids { get; } = DriveEntryJsonMimeTypes.Google + ".video";

	public static bool IsShortcut(string? Input)
	{
		return Input?.Equals(DriveEntryJsonMimeTypes.Google_Shortcut, StringComparison.InvariantCultureIgnoreCase) is true;
	}

	public static bool IsFolder(string? Input)
	{
		return Input?.Equals(DriveEntryJsonMimeTypes.Google_Folder, StringComparison.InvariantCultureIgnoreCase) is true;
	}

	/// <summary>
	/// True for any non-null type that is neither shortcut nor folder, so native Google documents
	/// such as Docs count as files, and so does an empty string.
	/// </summary>
	public static bool IsFile(string? Input)
	{
		return Input is not null
		&& !DriveEntryJsonMimeTypes.IsShortcut(Input)
		&& !DriveEntryJsonMimeTypes.IsFolder(Input);
	}

	/// <summary>
	/// Blob here means a type outside the Google prefix, e.g. application/pdf; every
	/// application/vnd.google-apps type, folders included, is excluded.
	/// </summary>
	public static bool IsBlobFile(string? Input)
	{
		return Input.IsNotBlank() && !Input.StartsWith(DriveEntryJsonMimeTypes.Google, StringComparison.InvariantCultureIgnoreCase);
	}

	/// <summary>
	/// Blob files plus Docs and Sheets only; Slides, Drawings, Forms and folders all fall through
	/// to false.
	/// </summary>
	public static bool CanHaveVersions(string? Input)
	{
		if (DriveEntryJsonMimeTypes.IsBlobFile(Input))
		{
			return true;
		}

		if (Input?.Equals(DriveEntryJsonMimeTypes.Google_Docs, StringComparison.InvariantCultureIgnoreCase) is true)
		{
			return true;
		}

		if (Input?.Equals(DriveEntryJsonMimeTypes.Google_Sheets, StringComparison.InvariantCultureIgnoreCase) is true)
		{
			return true;
		}

		return false;
	}
}
