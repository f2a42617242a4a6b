namespace System;

public static partial class StringExtensions_Path
{
	/// <summary>
	/// Joins the parts of a web path or URL with "/", e.g. ["Clients", "Acme"] gives "Clients/Acme".
	/// </summary>
	public static string JoinPathWeb(this IEnumerable<string?> This) => This.Join("/");
}
