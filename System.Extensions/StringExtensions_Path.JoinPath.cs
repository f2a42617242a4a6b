namespace System;

public static partial class StringExtensions_Path
{
	/// <summary>
	/// Joins the parts into one file system path, leaving out blank parts, e.g. ["C:\cache", "",
	/// "__LOGS"] gives "C:\cache\__LOGS" on Windows.
	/// </summary>
	public static string JoinPath(this IEnumerable<string?> This) => Path.Join([.. This.WhereIsNotBlank()]);

	/// <summary>
	/// Joins the path and the parts after it into one file system path, leaving out blank parts as
	/// the list form does.
	/// </summary>
	public static string JoinPath(this string? This, params IEnumerable<string?> Parts) => JoinPath([This, .. Parts]);
}
