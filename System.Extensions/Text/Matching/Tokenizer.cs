using System.Collections.Immutable;

namespace System.Text.Matching;

/// <summary>
/// What the tokenizer does with a character: keep it inside a word, or drop it and end the word.
/// </summary>
public enum CharacterAction
{
	IsLetter,
	Ignore,
}

public record DefaultTokenizerOptions
{
	/// <summary>
	/// Characters treated otherwise than by default; by default letters and digits make words and
	/// every other character ends one.
	/// </summary>
	public ImmutableDictionary<char, CharacterAction> Overrides { get; init; } = ImmutableDictionary<char, CharacterAction>.Empty;
}

/// <summary>
/// One value with the words read from its text.
/// </summary>
public record TokenizedValue<T>(T Value, ImmutableList<string> Tokens);

/// <summary>
/// The values that were tokenized, each with its words, in their order.
/// </summary>
public record TokenizeResult<T>(ImmutableList<TokenizedValue<T>> Items);

/// <summary>
/// Splits text into words: runs of letters and digits (and of the characters the options count as
/// letters), e.g. "Smith-Jones, 2024" gives "Smith", "Jones", "2024", or "Smith-Jones", "2024" when a
/// dash counts as a letter.
/// </summary>
public class DefaultTokenizer(DefaultTokenizerOptions Options)
{
	public DefaultTokenizerOptions Options { get; } = Options;

	public TokenizeResult<string> Tokenize(string Text) => new([new(Text, Words(Text))]);

	/// <summary>
	/// Each value's words are those of all its texts together; a null text adds none.
	/// </summary>
	public TokenizeResult<T> Tokenize<T>(IEnumerable<T> Values, Func<T, string?[]> GetTexts)
		=> new([.. Values.Select(x => new TokenizedValue<T>(x, [.. GetTexts(x).SelectMany(Words)]))]);

	private ImmutableList<string> Words(string? Text)
	{
		var Output = ImmutableList.CreateBuilder<string>();
		var Word = new StringBuilder();
		foreach (var Character in Text ?? "")
		{
			var Action = Options.Overrides.TryGetValue(Character, out var Override)
				? Override
				: char.IsLetterOrDigit(Character) ? CharacterAction.IsLetter : CharacterAction.Ignore;
			if (Action == CharacterAction.IsLetter)
			{
				Word.Append(Character);
			}
			else if (Word.Length > 0)
			{
				Output.Add(Word.ToString());
				Word.Clear();
			}
		}
		if (Word.Length > 0)
			Output.Add(Word.ToString());
		return Output.ToImmutable();
	}
}
