namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// A new random UUID as text, e.g. "3f2504e0-4f89-11d3-9a0c-0305e82c3301"; every call gives
	/// another.
	/// </summary>
	public static string GetUuid() => Guid.NewGuid().ToString();
}
