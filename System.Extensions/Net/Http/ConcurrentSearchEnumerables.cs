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

	/// <summary>
	/// The letters and digits that <see cref="AlphaNumeric"/> searches by.
	/// </summary>
	public static string AlphaNumericCharacters { get; } = "abcdefghijklmnopqrstuvwxyz0123456789";

	/// <summary>
	/// One term per character of the given texts, each character once, in the order given.
	/// </summary>
	public static ConcurrentSearchEnumerable<string> FromString(params IEnumerable<string> Input) => new()
	{
		Terms = [.. Input.SelectMany(x => x).Distinct().Select(x => x.ToString())],
	};
}
