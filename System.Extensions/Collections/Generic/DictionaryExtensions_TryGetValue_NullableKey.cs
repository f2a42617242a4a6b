using System.Runtime.CompilerServices;

namespace System.Collections.Generic;

public static class DictionaryExtensions_TryGetValue_NullableKey
{
	/// <summary>
	/// The value under Key, or default when Key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key)
		where TKey : struct
		=> Key is { } Value ? This.TryGetValue(Value) : default;

	/// <summary>
	/// The value under Key, or Default (e.g. null) when Key is null or absent.
	/// </summary>
	[OverloadResolutionPriority(-1)]
	public static TValue? TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key, TValue? Default)
		where TKey : struct
		where TValue : class
		=> Key is { } Value && This.TryGetValue(Value, out var Result) ? Result : Default;

	/// <summary>
	/// The value under Key, or <paramref name="defaultValue"/> when Key is null or absent, for
	/// callers that name the default so. It yields to the overloads above wherever they fit.
	/// </summary>
	[OverloadResolutionPriority(-2)]
	public static TValue? TryGetValue<TKey, TValue>(this System.Collections.Immutable.ImmutableDictionary<TKey, TValue> This, TKey? Key, TValue? defaultValue)
		where TKey : struct
		where TValue : class
		=> Key is { } Value && This.TryGetValue(Value, out var Result) ? Result : defaultValue;

	/// <summary>
	/// The value under Key, or default when Key is null or absent.
	/// </summary>
	[OverloadResolutionPriority(-1)]
	public static TValue? GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key)
		where TKey : struct
		=> Key is { } Value ? This.TryGetValue(Value) : default;
}
