namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Whether the value is not null (a nullable value type: whether it has a value).
	/// </summary>
	public static bool IsNotNull<T>(this T This) => This is not null;
}
