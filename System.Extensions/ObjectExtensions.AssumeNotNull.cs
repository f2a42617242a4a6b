namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// The value itself, where the caller knows it is not null; a null value throws
	/// <see cref="NullReferenceException"/>.
	/// </summary>
	public static T AssumeNotNull<T>(this T? This) where T : class => This ?? throw new NullReferenceException($"A value of {typeof(T).Name} that must be set is null.");
}
