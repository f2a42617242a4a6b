namespace System;

/// <summary>
/// Texts the parsers in this namespace look for.
/// </summary>
internal static class Strings
{
	/// <summary>
	/// The folder separators of a path.
	/// </summary>
	public static ImmutableArray<string> Slashes { get; } = ["/", "\\"];
}
