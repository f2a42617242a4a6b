/*
 * Low-level string helpers that format literals and join clauses for Drive query text. SearchValue
 * records and SearchTextExtensions call into them.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class SearchStrings
{
	/// <summary>
	/// Dates go out as quoted ISO 8601 text, unlike bools and longs, which are written bare.
	/// </summary>
	public static string Value(DateTimeOffset Input)
	{
		return Quote(Input.Format().AsIso8601());
	}

	public static string Value(bool Input)
	{
		return Input ? "true" : "false";
	}

	public static string Value(long Input)
	{
		return $"{Input}";
	}

	public static string Not(string Input)
	{
		var formatted = Paran(Input);
		return $"not {formatted}";
	}

	/// <summary>
	/// A single clause is returned bare. With several, each is parenthesized before joining, so
	/// ["a","b"] gives "(a) or (b)".
	/// </summary>
	public static string Or(params IEnumerable<string> Input)
	{
		var formatted = Input.ToList();
		if (formatted.Count == 1)
		{
			return formatted.First();
		}
		else
		{
			var combined = formatted.Select(Paran).Join(" or ");
			return combined;
		}
	}

	public static string And(params IEnumerable<string> Input)
	{
		var formatted = Input.ToList();
		if (formatted.Count == 1)
		{
			return formatted.First();
		}
		else
		{
			var combined = formatted.Select(Paran).Join(" and ");
			return combined;
		}
	}

	public static string Paran(string Input)
	{
		return $"({Input})";
	}

	/// <summary>
	/// Backslashes are escaped before quotes; otherwise the backslash added for each quote would
	/// itself be doubled. For example, it's becomes 'it\'s'.
	/// </summary>
	public static string Quote(string Input)
	{
		var escaped = Input.Replace("\\", "\\\\", StringComparison.InvariantCultureIgnoreCase).Replace("'", "\\'", StringComparison.InvariantCultureIgnoreCase);
		return $"\'{escaped}\'";
	}
}

public static class SearchTextExtensions
{
	public static string Paran(this SearchText This)
	{
		var text = This.GetText();
		var result = SearchStrings.Paran(text);
		return result;
	}

	public static string Quote(this SearchText This)
	{
		var text = This.GetText();
		var result = SearchStrings.Quote(text);
		return result;
	}
}
