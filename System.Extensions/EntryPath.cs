namespace System;

/// <summary>
/// A file path with its folder.
/// </summary>
public sealed record EntryPath(string FullPath)
{
	public string FolderPath => Path.GetDirectoryName(FullPath) ?? "";
}
