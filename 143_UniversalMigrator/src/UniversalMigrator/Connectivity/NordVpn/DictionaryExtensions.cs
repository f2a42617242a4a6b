namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>
/// Part-local: beside the base's IReadOnlyDictionary lookups, the same lookup on an IDictionary would
/// make calls with a nullable key on dictionaries that are both (frozen, immutable and plain ones)
/// ambiguous in every other part.
/// </summary>
internal static class DictionaryExtensions
{
	/// <summary>
	/// The value under the key, or default when the key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> This, TKey? key)
		where TKey : struct
		=> key is { } Key && This.TryGetValue(Key, out var Value) ? Value : default;
}
