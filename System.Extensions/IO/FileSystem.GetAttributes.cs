namespace System.IO;

public static partial class FileSystem
{
	/// <summary>
	/// Names of the files that systems write beside the user's files.
	/// </summary>
	private static readonly HashSet<string> SystemFileNames = new(StringComparer.OrdinalIgnoreCase) { "Thumbs.db", "desktop.ini", ".DS_Store" };

	/// <summary>
	/// The attributes of the entry at the path, with <see cref="FileSystemAttributes.File"/> for an
	/// entry that is not a directory; throws where the entry cannot be read.
	/// </summary>
	public static FileSystemAttributes GetAttributesFromPath(string Path)
	{
		var Result = (FileSystemAttributes)File.GetAttributes(Path);

		if (Result.HasFlag(FileSystemAttributes.Directory) == false)
		{
			Result |= FileSystemAttributes.File;
		}

		return Result;
	}

	/// <summary>
	/// The attributes that the name of an entry (or the last part of a path) tells: a name starting
	/// with '.' is hidden, an Office lock file ("~$…") or a ".tmp" file temporary, and a file that
	/// systems write ("Thumbs.db", "desktop.ini", ".DS_Store") hidden and system.
	/// </summary>
	public static FileSystemAttributes GetAttributesFromName(string Name)
	{
		FileSystemAttributes Result = 0;
		var FileName = Path.GetFileName(Name.TrimEnd('\\', '/'));

		if (FileName.StartsWith('.'))
		{
			Result |= FileSystemAttributes.Hidden;
		}

		if (FileName.StartsWith("~$", StringComparison.Ordinal) || Path.GetExtension(FileName).Equals(".tmp", StringComparison.OrdinalIgnoreCase))
		{
			Result |= FileSystemAttributes.Temporary;
		}

		if (SystemFileNames.Contains(FileName))
		{
			Result |= FileSystemAttributes.Hidden | FileSystemAttributes.System;
		}

		return Result;
	}

	/// <summary>
	/// As <see cref="GetAttributesFromName(string)"/> for a name whose extension is given apart,
	/// e.g. "report" and "tmp".
	/// </summary>
	public static FileSystemAttributes GetAttributesFromName(string Name, string? Extension)
		=> GetAttributesFromName(Extension.IsBlank() ? Name : Name + "." + Extension);
}
