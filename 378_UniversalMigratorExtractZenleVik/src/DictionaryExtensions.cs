namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// The shared TryGetValue with a default, for a nullable value-type key (System.Extensions has it
/// for class keys only).
/// </summary>
internal static class DictionaryExtensions_Struct_Class
{
	/// <summary>
	/// The value under Key, or Default when Key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> This, TKey? Key, TValue? Default)
		where TKey : struct
		where TValue : class
		=> Key is TKey K && This.TryGetValue(K, out var Value) ? Value : Default;
}
