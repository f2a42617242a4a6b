using System.Data;

namespace System;

public static class ObjectExtensions_GetIdOrThrow
{
	/// <summary>
	/// The id of an object that has one of type TKey (<see cref="IHasId{T}"/>); any other object
	/// throws.
	/// </summary>
	public static TKey GetIdOrThrow<TKey>(this object? This) => This is IHasId<TKey> Value
		? Value.Id
		: throw new InvalidOperationException($"{This?.GetType().GetFriendlyName() ?? "null"} has no id of type {typeof(TKey).GetFriendlyName()}.");
}
