namespace System;

public static class PathParseValueExtensions
{
	/// <summary>
	/// Gives the folder part of the path, everything before its last "/" or "\" (empty when there is
	/// none), and the path itself to go on with.
	/// </summary>
	public static PathParseValue GetDirectory(this PathParseValue This, ref string Value)
	{
		Value = This.ContentPath[..Math.Max(This.ContentPath.LastIndexOfAny(['/', '\\']), 0)];
		return This;
	}

	/// <summary>
	/// Gives the file name, everything after the last "/" or "\", and the path itself to go on with.
	/// </summary>
	public static PathParseValue GetFileName(this PathParseValue This, ref string Value)
	{
		Value = This.FileName;
		return This;
	}

	/// <summary>
	/// Gives the file name without its extension, e.g. "b" for "a\b.txt", and the path itself to go
	/// on with.
	/// </summary>
	public static PathParseValue GetName(this PathParseValue This, ref string Value)
	{
		Value = This.FileName[..(This.FileName.Length - This.DotExtension.Length)];
		return This;
	}

	/// <summary>
	/// Gives the extension without its dot, e.g. "txt" for "a\b.txt" (empty when there is none), and
	/// the path itself to go on with.
	/// </summary>
	public static PathParseValue GetExtension(this PathParseValue This, ref string Value)
	{
		Value = This.Extension;
		return This;
	}

	/// <summary>
	/// The path with the name joined on as a further part, e.g. "a" and "b.txt" give "a/b.txt".
	/// </summary>
	public static PathParseValue Combine(this PathParseValue This, string Name) => new(Path.Join(This.ContentPath, Name));

	/// <summary>
	/// The path with the names joined on in order, e.g. "a" and ["b", "c"] give "a/b/c"; no names
	/// leave the path as it is.
	/// </summary>
	public static PathParseValue Combine(this PathParseValue This, IEnumerable<string> Names) => Names.Aggregate(This, (Path, Name) => Path.Combine(Name));

	/// <summary>
	/// The path with its file name, without the extension, changed by Rename; the folder and the
	/// extension stay, e.g. "a/report.pdf" with x => x + "_1" gives "a/report_1.pdf".
	/// </summary>
	public static PathParseValue WithName(this PathParseValue This, Func<string, string> Rename)
	{
		var Folder = This.ContentPath[..(This.ContentPath.LastIndexOfAny(['/', '\\']) + 1)];
		var Name = This.FileName[..(This.FileName.Length - This.DotExtension.Length)];
		return new(Folder + Rename(Name) + This.DotExtension);
	}
}
