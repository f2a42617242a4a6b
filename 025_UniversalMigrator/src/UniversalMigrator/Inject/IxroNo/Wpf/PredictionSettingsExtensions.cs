/*
 * Ranks matters by how well the trailing segments of the settings' source path match their
 * selected text fields. The settings' flags decide which separators are kept inside words and
 * which match methods run. The path tail is joined into one search phrase and tokenized, and each
 * matter's fields are tokenized the same way. The matcher compares both sides case-insensitively,
 * and the results are sorted into a stable order.
 */
using System.Collections.Immutable;
using System.Text.Matching;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

public static class PredictionSettingsExtensions
{
	/// <summary>
	/// Matches against the settings' own Matters list.
	/// </summary>
	public static ImmutableList<PhraseMatchResult<string, MatterJsonView>> Predict(this PredictionSettings This)
		=> This.Predict(This.Matters);

	public static ImmutableList<PhraseMatchResult<string, MatterJsonView>> Predict(this PredictionSettings This, IEnumerable<MatterJsonView> View)
	{
		var comparer = StringComparer.InvariantCultureIgnoreCase;
		DefaultTokenizer tokenizer = new DefaultTokenizer(new DefaultTokenizerOptions
		{
			Overrides = new Dictionary<char, CharacterAction>
			{
				['.'] = This.Predict_Period_IsLetter ? CharacterAction.IsLetter : CharacterAction.Ignore,
				['-'] = This.Predict_Dash_IsLetter ? CharacterAction.IsLetter : CharacterAction.Ignore,
				['_'] = This.Predict_Underscore_IsLetter ? CharacterAction.IsLetter : CharacterAction.Ignore
			}.ToImmutableDictionary()
		});

		// Only the enabled methods are passed to the matcher, because null entries are filtered
		// out.
		DefaultPhraseMatchProvider provider = new DefaultPhraseMatchProvider(new DefaultPhraseMatchProviderOptions
		{
			Providers =
			[
				.. new MatchProvider?[] {
					This.Predict_Method_Exact        ? ExactMatchProvider.Instance : null,
					This.Predict_Method_Cambridge    ? CambridgeMatchProvider.Instance : null,
					This.Predict_Method_Hamming      ? HammingMatchProvider.Instance : null,
					This.Predict_Method_SoundsLike   ? SoundsLikeMatchProvider.Instance : null
				}.WhereIsNotNull()
			]
		});

		// Tokenize the source path
		int Predict_Path_Depth_IncludeSelf = This.Predict_Path_Depth_IncludeSelf;

		// Drops the first non-empty segment, then takes the last Predict_Path_Depth_IncludeSelf
		// segments. For segments [root, Clients, Acme, Smith] and a depth of 1, the search phrase
		// is "Acme Smith".
		var path = This.Source_Path.SplitPath(StringSplitOptions.RemoveEmptyEntries).Skip(1).ToLinkedList();
		LinkedList<string> pathParts = [];

		foreach (var item in path.TakeRange(^Predict_Path_Depth_IncludeSelf..))
			pathParts.Add(item);

		string search = pathParts.JoinSpace();
		TokenizeResult<string> left = tokenizer.Tokenize(search);

		var right = tokenizer.Tokenize(View, This.GetTextFields);
		var result = provider.Match(left, right, comparer);

		// Highest weight comes first; ties are ordered by client name, then matter display number,
		// then matter description, so equal scores keep a repeatable order.
		return result
			.OrderByDescending<PhraseMatchResult<string, MatterJsonView>, double>(x => x.Weight)
			.ThenBy<PhraseMatchResult<string, MatterJsonView>, string>(x => x.Right.Value.Client_Name)
			.ThenBy<PhraseMatchResult<string, MatterJsonView>, string>(x => x.Right.Value.Matter_DisplayNumber)
			.ThenBy<PhraseMatchResult<string, MatterJsonView>, string>(x => x.Right.Value.Matter_Description)
			.ToImmutableList();
	}
}
