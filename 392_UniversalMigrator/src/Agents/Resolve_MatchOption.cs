using System.Text.RegularExpressions;

namespace UniversalMigrator.Agents;

/// <summary>
/// An agent that finds and returns values that are related to a specific source value for a field based on a use-case-specific option.
/// </summary>
public abstract class Resolve_MatchOption<TInclude> : Resolve_MatchOption
	where TInclude : Include_MatchOption
{
	/// <summary>
	/// The specific field option to examine for a match.
	/// </summary>
	public required TInclude Include { protected get; init; }

	/// <summary>
	/// Check whether the specified input string is a match for the configured rule.
	/// </summary>
	/// <param name="Input">Input string that should be processed.</param>
	public bool IsMatch(string Input)
	{
		// Input is coalesced before matching so a null value can still be tested against the
		// rules.
		Input = Input.Coalesce();
		return Values.Any(x => x.IsMatch(Input));
	}

	/// <inheritdoc />
	protected override IAsyncEnumerable<Regex> GetValuesAsync()
	{
		// When the option is disabled no rules are produced, so IsMatch returns false for every
		// input.
		return Include.IsEnabled() ? GetEnabledValuesAsync() : GetDisabledValuesAsync();
	}

	/// <summary>
	/// Retrieve all rules to consider for a specific field.
	/// </summary>
	protected async IAsyncEnumerable<Regex> GetEnabledValuesAsync()
	{
		// Each plain text is escaped and wrapped as a full match, so regex characters in it are
		// taken literally and a partial match does not count.
		foreach (string Item in (Include.Value?.Text).EmptyIfNull())
			yield return RegularExpressions.Full(RegularExpressions.Escape(Item));

		// Configured patterns are used as given.
		foreach (string Input in (Include.Value?.Regex).EmptyIfNull())
			yield return RegularExpressions.Create(Input);
	}

	/// <summary>
	/// Retrieve all rules to consider for a specific field in the scenario when matching is not enabled.
	/// </summary>
	protected async IAsyncEnumerable<Regex> GetDisabledValuesAsync()
	{
		yield break;
	}
}
