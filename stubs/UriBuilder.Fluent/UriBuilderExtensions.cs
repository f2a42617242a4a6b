// Stands in for UriBuilder.Fluent (not served here): the WithParameter extensions the tree calls.
namespace System;

/// <summary>
/// Adds query parameters to a <see cref="UriBuilder"/> in place and returns the same builder, so
/// calls chain. Names and values are escaped; parameters already in the query stay in front.
/// </summary>
public static class UriBuilderExtensions
{
	/// <summary>Adds <c>Key=Value</c> once for each value.</summary>
	public static UriBuilder WithParameter(this UriBuilder This, string Key, params IEnumerable<string> Values)
	{
		foreach (var Value in Values)
		{
			AddParameter(This, Key, Value);
		}
		return This;
	}

	/// <summary>Adds each pair in order; an empty list leaves the query as it was.</summary>
	public static UriBuilder WithParameter(this UriBuilder This, params IEnumerable<(string Key, string Value)> Parameters)
	{
		foreach (var (Key, Value) in Parameters)
		{
			AddParameter(This, Key, Value);
		}
		return This;
	}

	public static UriBuilder WithParameter(this UriBuilder This, IDictionary<string, string> Parameters)
	{
		foreach (var (Key, Value) in Parameters)
		{
			AddParameter(This, Key, Value);
		}
		return This;
	}

	private static void AddParameter(UriBuilder Builder, string Key, string Value)
	{
		var Pair = Uri.EscapeDataString(Key) + "=" + Uri.EscapeDataString(Value ?? string.Empty);
		var Query = Builder.Query.TrimStart('?');
		Builder.Query = Query.Length == 0 ? Pair : Query + "&" + Pair;
	}
}
