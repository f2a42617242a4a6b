namespace System.IO;

public static partial class File2
{
	/// <summary>
	/// Moves Source to Destination; with Overwrite an existing destination is replaced, with
	/// CreateDestinationParentDirectory the destination's folder is made first when missing.
	/// </summary>
	public static void Move(string Source, string Destination, bool Overwrite = false, bool CreateDestinationParentDirectory = false)
	{
		if (CreateDestinationParentDirectory && Path.GetDirectoryName(Path.GetFullPath(Destination)) is { } Folder)
			Directory.CreateDirectory(Folder);

		File.Move(Source, Destination, Overwrite);
	}
}
