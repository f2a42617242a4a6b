namespace System;

public static class GuidExtensions
{
	/// <summary>
	/// The GUID in its standard form, 32 hex digits in hyphen-separated groups, e.g.
	/// "00000000-0000-0000-0000-000000000000".
	/// </summary>
	public static string AsString(this Guid This) => This.ToString("D");
}
