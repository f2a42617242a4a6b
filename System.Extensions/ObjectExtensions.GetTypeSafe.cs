namespace System;

public static class ObjectExtensions_GetTypeSafe
{
	/// <summary>
	/// The runtime type of the object; <see cref="object"/> for null.
	/// </summary>
	public static Type GetTypeSafe(this object? This) => This?.GetType() ?? typeof(object);
}
