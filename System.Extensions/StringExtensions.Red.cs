namespace System;

public static class StringExtensions_Red
{
	/// <summary>
	/// The text in red on a terminal that reads ANSI colour codes, e.g. a count in a debugger or
	/// console summary.
	/// </summary>
	public static string Red(this string This) => $"\u001b[31m{This}\u001b[39m";
}
