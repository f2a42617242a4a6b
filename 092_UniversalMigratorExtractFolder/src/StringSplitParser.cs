using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Splits a text on <see cref="Delimiter"/> into at most <see cref="MaxSplits"/> parts, the last
/// keeping any further delimiters, then keeps the parts that <see cref="Filter"/> picks; no part
/// left means no value unless <see cref="AllowEmpty"/>.
/// </summary>
public record StringSplitParser : ListParser<string>
{
	public string Delimiter { get; init; } = "";

	public int MaxSplits { get; init; } = int.MaxValue;

	public StringSplitOptions Options { get; init; }

	public bool AllowEmpty { get; init; } = true;

	public Func<IEnumerable<string>, IEnumerable<string>>? Filter { get; init; }

	public override bool TryGetValue(string Input, [NotNullWhen(true)] out ImmutableList<string> Result)
	{
		IEnumerable<string> Parts = (Input ?? "").Split(Delimiter, MaxSplits, Options);

		if (Filter is { } Pick)
			Parts = Pick(Parts);

		Result = Parts.ToImmutableList();
		return AllowEmpty || Result.Count > 0;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Delimiter, " ").Postfix.AddExpression(MaxSplits, " ");
}
