namespace System;

public static class NullableExtensions_IsNull
{
	/// <summary>
	/// True where the value is null; otherwise false, with the value in <paramref name="Value"/>.
	/// </summary>
	public static bool IsNull<T>(this T? This, out T Value) where T : struct
	{
		Value = This.GetValueOrDefault();
		return This.HasValue is false;
	}
}
