namespace System;

public static class BooleanExtensions
{
	/// <summary>
	/// The opposite of the value, for use at the end of a call chain.
	/// </summary>
	public static bool Not(this bool This) => !This;
}
