namespace System.IO;

public static partial class File2
{
	/// <summary>
	/// Creates the folder that is to hold the file at <paramref name="FilePath"/>, with the folders
	/// above it, where it does not stand yet; a blank path or a file name without a folder does
	/// nothing.
	/// </summary>
	public static Threading.Tasks.Task EnsureDirectoryExists(this string? FilePath)
	{
		if (!string.IsNullOrWhiteSpace(FilePath) && Path.GetDirectoryName(Path.GetFullPath(FilePath)) is { Length: > 0 } Folder)
			Directory.CreateDirectory(Folder);
		return Threading.Tasks.Task.CompletedTask;
	}
}
