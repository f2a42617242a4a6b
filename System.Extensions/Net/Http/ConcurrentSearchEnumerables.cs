namespace System.Net.Http;

public static class ConcurrentSearchEnumerables
{
	/// <summary>
	/// Prefixes of letters and digits, from "a" to "9".
	/// </summary>
	public static ConcurrentSearchEnumerable<string> AlphaNumeric { get; } = new()
	{
		Terms = [.. "abcdefghijklmnopqrstuvwxyz0123456789".Select(x => x.ToString())],
	};
}
