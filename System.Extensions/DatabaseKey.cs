namespace System;

/// <summary>
/// The key a database record carries before one is given: "" for strings, otherwise default(T).
/// </summary>
public static class DatabaseKey<T>
{
	public static T Default { get; } = typeof(T) == typeof(string) ? (T)(object)"" : default!;
}
