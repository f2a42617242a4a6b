namespace System;

/// <summary>
/// The type T, e.g. TypeOf&lt;ContactAgent&gt;.Raw as a dictionary key.
/// </summary>
public static class TypeOf<T>
{
	public static Type Raw { get; } = typeof(T);
}
