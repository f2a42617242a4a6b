namespace RecursiveDescent.Parsers.HStore;

/// <summary>
/// Reads PostgreSQL's hstore text, pairs such as "key"=>"value", "other"=>NULL, separated by
/// commas; keys and values are quoted (with backslash escapes) or bare words, and an unquoted NULL
/// value is null. Text that is not of this form gives null.
/// </summary>
internal static class HStoreParser
{
	public static List<KeyValuePair<string, string?>>? TryParse(ReadOnlySpan<char> Input)
	{
		var Pairs = new List<KeyValuePair<string, string?>>();
		var Position = 0;

		SkipSpaces(Input, ref Position);
		while (Position < Input.Length)
		{
			if (ReadItem(Input, ref Position, out var Key, out _) is false || Key is null)
				return null;

			SkipSpaces(Input, ref Position);
			if (Input[Position..].StartsWith("=>") is false)
				return null;
			Position += 2;

			SkipSpaces(Input, ref Position);
			if (ReadItem(Input, ref Position, out var Value, out var Quoted) is false)
				return null;
			if (Quoted is false && string.Equals(Value, "NULL", StringComparison.OrdinalIgnoreCase))
				Value = null;

			Pairs.Add(new(Key, Value));

			SkipSpaces(Input, ref Position);
			if (Position < Input.Length)
			{
				if (Input[Position] != ',')
					return null;
				Position++;
				SkipSpaces(Input, ref Position);
			}
		}

		return Pairs;
	}

	private static void SkipSpaces(ReadOnlySpan<char> Input, ref int Position)
	{
		while (Position < Input.Length && char.IsWhiteSpace(Input[Position]))
			Position++;
	}

	private static bool ReadItem(ReadOnlySpan<char> Input, ref int Position, out string? Item, out bool Quoted)
	{
		Item = null;
		Quoted = Position < Input.Length && Input[Position] == '"';
		var Text = new System.Text.StringBuilder();

		if (Quoted)
		{
			Position++;
			while (Position < Input.Length && Input[Position] != '"')
			{
				if (Input[Position] == '\\' && Position + 1 < Input.Length)
					Position++;
				Text.Append(Input[Position++]);
			}
			if (Position >= Input.Length)
				return false;
			Position++;
		}
		else
		{
			while (Position < Input.Length && Input[Position] is not (',' or '=') && char.IsWhiteSpace(Input[Position]) is false)
				Text.Append(Input[Position++]);
			if (Text.Length == 0)
				return false;
		}

		Item = Text.ToString();
		return true;
	}
}
