namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Marks a value (most often a caught exception) as deliberately unused and hands it back
	/// unchanged, so it can still be awaited or assigned.
	/// </summary>
	public static T Ignore<T>(this T This) => This;
}
