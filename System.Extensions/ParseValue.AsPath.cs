namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a file path, e.g. "a\b.txt" gives the extension "txt" (<see cref="PathParseValue.Extension"/>)
	/// and ".txt" (<see cref="PathParseValue.DotExtension"/>).
	/// </summary>
	public static PathParseValue AsPath(this ParseValue This) => new(This.Value ?? string.Empty);
}

/// <summary>
/// A file path split into its parts; "/" and "\" both separate folders.
/// </summary>
public readonly record struct PathParseValue(string ContentPath)
{
	/// <summary>
	/// The last part of the path, e.g. "b.txt" for "a\b.txt".
	/// </summary>
	public string FileName => ContentPath[(ContentPath.LastIndexOfAny(['/', '\\']) + 1)..];

	/// <summary>
	/// The text after the file name's last dot, without the dot; a dot at the start of the name
	/// (".profile") starts no extension.
	/// </summary>
	public string Extension => FileName.LastIndexOf('.') is > 0 and var DotIndex ? FileName[(DotIndex + 1)..] : string.Empty;

	/// <summary>
	/// The extension with its dot, e.g. ".txt"; empty when there is no extension.
	/// </summary>
	public string DotExtension => Extension.IsBlank() ? string.Empty : "." + Extension;

	/// <summary>
	/// The folder that holds the path, everything before its last "/" or "\" once trailing ones are
	/// dropped, e.g. "C:\a\b\" gives "C:\a"; empty when there is no folder.
	/// </summary>
	public PathParseValue ParentPath()
	{
		var Trimmed = ContentPath.TrimEnd('/', '\\');
		return new(Trimmed[..Math.Max(Trimmed.LastIndexOfAny(['/', '\\']), 0)]);
	}
}
