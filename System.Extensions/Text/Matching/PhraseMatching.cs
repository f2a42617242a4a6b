using System.Collections.Immutable;

namespace System.Text.Matching;

/// <summary>
/// How well two tokenized values match: the higher the weight, the better.
/// </summary>
public record PhraseMatchResult(double Weight);

public record PhraseMatchResult<TLeft, TRight>(TokenizedValue<TLeft> Left, TokenizedValue<TRight> Right, double Weight) : PhraseMatchResult(Weight);

public record DefaultPhraseMatchProviderOptions
{
	/// <summary>
	/// The methods that score each pair of words; their scores add up.
	/// </summary>
	public ImmutableList<MatchProvider> Providers { get; init; } = [];
}

/// <summary>
/// Matches each left value against each right value: every left word takes its best-scoring right
/// word (the providers' scores added), and the pair's weight is the sum over the left words. Pairs
/// that share nothing are left out.
/// </summary>
public class DefaultPhraseMatchProvider(DefaultPhraseMatchProviderOptions Options)
{
	public DefaultPhraseMatchProviderOptions Options { get; } = Options;

	public IEnumerable<PhraseMatchResult<TLeft, TRight>> Match<TLeft, TRight>(TokenizeResult<TLeft> Left, TokenizeResult<TRight> Right, StringComparer Comparer)
	{
		foreach (var L in Left.Items)
		{
			foreach (var R in Right.Items)
			{
				var Weight = L.Tokens.Sum(Word => R.Tokens.Select(Other => Options.Providers.Sum(x => x.Match(Word, Other, Comparer))).DefaultIfEmpty(0).Max());
				if (Weight > 0)
					yield return new(L, R, Weight);
			}
		}
	}
}
