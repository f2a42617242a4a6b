namespace UniversalMigrator.Connectivity.Lawmatics;

/// <summary>
/// The query parameters of the endpoints are kept in a dictionary: one key set at a time, and the
/// dictionary handed to the shard host as the query of a request address.
/// </summary>
internal static class __DictionaryExtensions
{
	/// <summary>
	/// Sets Key to Value: a key already present takes the new value, a new key is added.
	/// </summary>
	public static void Set(this IDictionary<string, string> This, string Key, string? Value)
	{
		This[Key] = Value!;
	}

	/// <summary>
	/// The host's address with the fragment and the parameters as its query, in the dictionary's order.
	/// </summary>
	public static string AbsoluteUri(this ShardHost This, string? Fragment, IDictionary<string, string> Parameters)
	{
		return This.AbsoluteUri(Fragment, Parameters.Select(x => (x.Key, x.Value)));
	}
}
