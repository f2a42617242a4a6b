namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Marks a value as deliberately unused, called plainly: Ignore(e) with a
	/// <c>using static System.ObjectExtensions</c>.
	/// </summary>
	public static void Ignore(object? Value)
	{
	}
}
