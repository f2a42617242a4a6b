using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Reads one value from each match of <see cref="Regex"/>: the text that the named groups in
/// <see cref="ValueFields"/> span, from the first of them that took part to the last, so several
/// groups give the whole stretch between them. A text with no such match does not parse.
/// </summary>
public record AggregateValueNamedCaptureRegexParser : ListParser<string>
{
	public Regex? Regex { get; init; }

	public ImmutableArray<string> ValueFields { get; init; } = [];

	public override bool TryGetValue(string Input, [NotNullWhen(true)] out ImmutableList<string> Result)
	{
		var Values = ImmutableList.CreateBuilder<string>();

		if (Regex is { } Pattern && Input is not null)
		{
			foreach (Match Match in Pattern.Matches(Input))
			{
				var Groups = ValueFields.Select(x => Match.Groups[x]).Where(x => x.Success).ToList();

				if (Groups.Count > 0)
				{
					var Start = Groups.Min(x => x.Index);
					var End = Groups.Max(x => x.Index + x.Length);
					Values.Add(Input[Start..End]);
				}
			}
		}

		Result = Values.ToImmutable();
		return Result.Count > 0;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Regex).Postfix.Add(ValueFields);
}
