namespace System;

/// <summary>
/// Brace texts used when printing records.
/// </summary>
public static class Braces
{
	/// <summary>
	/// The opening brace between a record's type name and its members, as in "Name { Id = 1 }".
	/// </summary>
	public static string Left => " { ";

	/// <summary>
	/// The opening brace written after the type name and a space, as in $"Name {Braces.Open}Id = 1 }".
	/// </summary>
	public static string Open => "{ ";
}
