using System.Diagnostics.CodeAnalysis;

namespace System.Collections.Generic;

public static class DictionaryExtensions_TryGetValue_NullableKey_Out
{
	/// <summary>
	/// False, with Value at its default, when Key is null or absent.
	/// </summary>
	public static bool TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key, [MaybeNullWhen(false)] out TValue Value)
		where TKey : struct
	{
		Value = default;
		return Key is { } NotNull && This.TryGetValue(NotNull, out Value);
	}
}
