namespace System;

public static class UriBuilderStringExtensions
{
	/// <summary>
	/// The built address as text, escaped as <see cref="Uri.AbsoluteUri"/> gives it.
	/// </summary>
	public static string ToUriString(this UriBuilder This) => This.Uri.AbsoluteUri;
}
